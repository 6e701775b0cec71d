using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
    /// <summary>
    /// Entity class for a person 
    /// </summary>
    public class Claimant : IClaimant
    {
        /// <summary>
        /// Gets or sets the claimant id.
        /// </summary>
        /// <value>The claimant id.</value>
        public virtual int ClaimantId { get; set; }

        /// <summary>
        /// Gets or sets the associated claim id.
        /// </summary>
        /// <value>The claim id.</value>
        public virtual int ClaimId { get; set; }

        /// <summary>
        /// Gets or sets the universally unique id.
        /// </summary>
        /// <value>The uuid.</value>
        public virtual string Uuid { get; set; }

        /// <summary>
        /// Gets or sets the driver number.
        /// </summary>
        /// <value>The driver number.</value>
        public virtual int DriverNumber { get; set; }

        /// <summary>
        /// Gets or sets the driver action from ISO Type: NSIDriverAction.
        /// </summary>
        /// <value>The driver action.</value>
        public virtual string DriverAction { get; set; }

        /// <summary>
        /// Gets or sets license information.
        /// </summary>
        /// <value>The license info.</value>
        public virtual ILicense LicenseInfo { get; set; }

        /// <summary>
        /// Gets or sets the date added.
        /// </summary>
        /// <value>The date aded.</value>
        public virtual DateTime DateAded { get; set; }

        /// <summary>
        /// Gets or sets the last modified date.
        /// </summary>
        /// <value>The last modified.</value>
        public virtual DateTime LastModified { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public virtual string Title { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public virtual string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the middle name.
        /// </summary>
        /// <value>The middle name.</value>
        public virtual string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        public virtual string LastName { get; set; }

        /// <summary>
        /// Gets or sets the suffix.
        /// </summary>
        /// <value>The suffix.</value>
        public virtual string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        /// <value>The date of birth.</value> 
        public virtual DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Gets the age of the claimant at any given date
        /// </summary>
        /// <param name="atDay">Optional parameter allows you to calculate age at the day of loss or event</param>
        /// <returns>TimeSpan results from parsing the age calculation.</returns>
        public virtual TimeSpan Age(DateTime? atDay = null)
        {
            // Handle blank DOB
            if (this.DateOfBirth == DateTime.MinValue) return TimeSpan.Zero;

            // if not supplied, calculate age as of today
            return (atDay ?? DateTime.Today).Subtract(this.DateOfBirth);
        }

        /// <summary>
        /// Gets or sets the gender of claimant.
        /// </summary>
        /// <value>The gender.</value>
        public virtual string Gender { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indiciating whether the claimant has been deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets the tax identifier.
        /// </summary>
        /// <value>The tax identifier.</value>
        public virtual string TaxId { get; set; }
    }
}
