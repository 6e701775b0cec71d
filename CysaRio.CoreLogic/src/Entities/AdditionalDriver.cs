using System;
using System.Collections.Generic;
using CysaRio.Framework.Entities;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Entities
{
    /// <summary>
    /// Entity class for additional drivers.
    /// </summary>
    public class AdditionalDriver : IAdditionalDriver
    {
        /// <summary>
        /// Gets or sets the details of violations against the person, as documented by a motor vehicle department 
        /// or law enfocement agency
        /// </summary>
        public virtual List<IViolation> Violations { get; set; }

        /// <summary>
        /// Gets or sets the license information for the person for the highest level of license issued.
        /// </summary>
        /// <value>The license information.</value>
        public virtual ILicense LicenseInfo { get; set; }

        public string Action { get; set; }

        public string Match { get; set; }

        public String Title { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        /// <value>The date of birth.</value>
        public DateTime DateOfBirth { get; set; }


        /// <summary>
        /// A DateOfBirth left at DateTime.MinValue counts as blank and gives TimeSpan.Zero.
        /// Otherwise the result is the raw difference, for example a birth ten days before atDay
        /// gives 10 days. An atDay before the birth date gives a negative span. Callers turn the
        /// span into years themselves.
        /// </summary>
        public TimeSpan Age(DateTime? atDay = null)
        {
            // Handle blank DOB
            if (this.DateOfBirth == DateTime.MinValue) return TimeSpan.Zero;

            // if not supplied, calculate age as of today
            return (atDay ?? DateTime.Today).Subtract(this.DateOfBirth);
        }


        public string Gender { get; set; }

        public string TaxId { get; set; }

        public int QuoteId { get; set; }

        public int AdditionalDriverId { get; set; }

        public bool IsDeleted { get; set; }

        public DateTime DateAdded { get; set; }

        public DateTime LastModified { get; set; }
    }
}
