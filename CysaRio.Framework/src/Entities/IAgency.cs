/*
 * Declares an agency record's settable data: identifiers and codes, status and business type,
 * licensing and banking details, appointment and audit times, and its offices.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Insurance agency; its offices are loaded separately and may be null.
    /// </summary>
    public interface IAgency
    {
        int AgencyId { get; set; }
        string DisplayName { get; set; }
        string Uuid { get; set; }
        string AgencyCode { get; set; }
        string RegionCode { get; set; }
        int AgencyStatusId { get; set; }
        int BusinessTypeId { get; set; }
        string LicenseNumber { get; set; }
        string TaxId { get; set; }
        /// <summary>
        /// Nullable, so an agency with no recorded expiry carries null rather than a default date.
        /// </summary>
        DateTime? EandOExpirationDate { get; set; }
        string PreferredRater { get; set; }
        /// <summary>
        /// Account and routing numbers are strings, so leading zeros are kept as given.
        /// </summary>
        string TrustAccountNumber { get; set; }
        string TrustRoutingNumber { get; set; }
        string CommissionAccountNumber { get; set; }
        string CommissionRoutingNumber { get; set; }
        DateTimeOffset? DateAppointed { get; set; }
        bool IVANSAppointed { get; set; }
        bool IsDeleted { get; set; }
        bool IsEnabled { get; set; }
        /// <summary>
        /// These audit times are nullable DateTimeOffset, while IAgencyOffice declares its own as
        /// non-nullable.
        /// </summary>
        DateTimeOffset? DateAdded { get; set; }
        DateTimeOffset? LastModified { get; set; }
        List<IAgencyOffice> Offices { get; set; }
    }
}
