/*
 * Turns one data row into a license entity: a new instance comes from the service locator, and
 * each known column is copied onto it only when its guard check passes, so a query returning fewer
 * columns still builds an entity.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using CysaRio.Helpers;
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {

        /// <summary>
        /// Virtual, so a derived persistence class can change how rows map to licenses.
        /// </summary>
        public virtual ILicense BuildLicense(DataRow row)
        {
            // The dynamic view lets values be assigned without casts, but conversion is checked at
            // run time, so a column whose type doesn't fit its property throws here.
            dynamic record = row.AsDynamic();
            // The concrete license type depends on what is registered for ILicense.
            ILicense entity = ServiceLocator.Instance().GetService<ILicense>();
            if (!row.IsNullOrMissing("LicenseId")) entity.LicenseId = record.LicenseId;
            if (!row.IsNullOrMissing("DriverId")) entity.DriverId = record.DriverId;
            if (!row.IsNullOrMissing("LicenseTypeId")) entity.LicenseTypeId = record.LicenseTypeId;
            // LicenseNumber is the only column passed through Decode before assignment.
            if (!row.IsNullOrMissing("LicenseNumber")) entity.LicenseNumber = Decode(record.LicenseNumber);
            if (!row.IsNullOrMissing("LicenseState")) entity.LicenseState = record.LicenseState;
            if (!row.IsNullOrMissing("LicenseStatusId")) entity.LicenseStatusId = record.LicenseStatusId;
            if (!row.IsNullOrMissing("MVRStatusId")) entity.MVRStatusId = record.MVRStatusId;
            if (!row.IsNullOrMissing("VerifiedHash")) entity.VerifiedHash = record.VerifiedHash;
            if (!row.IsNullOrMissing("DateLicensed")) entity.DateLicensed = record.DateLicensed;
            if (!row.IsNullOrMissing("IntDateLicensed")) entity.IntDateLicensed = record.IntDateLicensed;
            if (!row.IsNullOrMissing("IsDeleted")) entity.IsDeleted = record.IsDeleted;
            if (!row.IsNullOrMissing("DateAdded")) entity.DateAdded = record.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) entity.LastModified = record.LastModified;
            if (!row.IsNullOrMissing("MonthsLicensed")) entity.MonthsLicensed = record.MonthsLicensed;
            if (!row.IsNullOrMissing("MonthsLicensedInternationally")) entity.MonthsLicensedInternationally = record.MonthsLicensedInternationally;
            // Skipped columns keep whatever values the located instance started with.
            return entity;
        }

    }
}
