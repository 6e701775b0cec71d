/*
 * Holds one insurance agency's identity, status, licensing, banking and appointment data, plus its
 * offices, as plain settable properties with no logic of their own.
 */
using CysaRio.Framework.Entities;
using System;
using System.Collections.Generic;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for an Insurance Agency
	/// </summary>
	public class Agency : IAgency
	{
        public int AgencyId { get; set; }
        public string DisplayName { get; set; }
        public string Uuid { get; set; }
        public string AgencyCode { get; set; }
        public string RegionCode { get; set; }
        public int AgencyStatusId { get; set; }
        public int BusinessTypeId { get; set; }
        public string LicenseNumber { get; set; }
        public string TaxId { get; set; }
        /// <summary>
        /// Nullable, so an agency with no recorded expiry date holds null rather than a sentinel
        /// date.
        /// </summary>
        public DateTime? EandOExpirationDate { get; set; }
        public string PreferredRater { get; set; }
        public string TrustAccountNumber { get; set; }
        public string TrustRoutingNumber { get; set; }
        public string CommissionAccountNumber { get; set; }
        public string CommissionRoutingNumber { get; set; }
        public DateTimeOffset? DateAppointed { get; set; }
        public bool IVANSAppointed { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsEnabled { get; set; }
        public DateTimeOffset? DateAdded { get; set; }
        public DateTimeOffset? LastModified { get; set; }

        /// <summary>
        /// The empty constructor does not create this list, so it is null until assigned; callers
        /// must check for null or set a list first.
        /// </summary>
        public List<IAgencyOffice> Offices { get; set; }

        /// <summary>
        /// Does nothing, so every property starts at its type's default value.
        /// </summary>
        public Agency()
        {
        }

    }
}
