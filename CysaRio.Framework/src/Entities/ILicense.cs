/*
 * Holds a driver's license: type, number, issuing state, status ids, a verification hash, and the
 * dates licensed at home and abroad.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface ILicense
    {
        int LicenseId { get; set; }
        int DriverId { get; set; }
        int LicenseTypeId { get; set; }
        string LicenseNumber { get; set; }
        string LicenseState { get; set; }
        int LicenseStatusId { get; set; }
        int MVRStatusId { get; set; }
        string VerifiedHash { get; set; }
        /// <summary>
        /// Both licensed dates are nullable. The month counts below are plain ints, and nothing
        /// here derives them from these dates.
        /// </summary>
        DateTime? DateLicensed { get; set; }
        DateTime? IntDateLicensed { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        int MonthsLicensedInternationally { get; set; }
        int MonthsLicensed { get; set; }
    }
}
