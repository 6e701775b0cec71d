/*
 * Builds an IClaimant from one data row, copying each present, non-null column onto a
 * service-located instance. Missing or null columns leave that property as the new instance set
 * it.
 */
using System.Data;
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual IClaimant BuildClaimant(DataRow row)
        {
            // Columns are read by member name and assigned without casts, so a value that cannot
            // convert to its property's type throws at runtime.
            dynamic data = row.AsDynamic ();
            IClaimant c = ServiceLocator.Instance().GetService< IClaimant>();
            // LicenseInfo is created before any checks so the license columns below always have an
            // object to write into, even when both are absent.
            c.LicenseInfo =  ServiceLocator.Instance().GetService< ILicense>();

            // Checking by column name lets rows from queries that lack some columns still build.
            if (!row.IsNullOrMissing("ClaimantId"))
                c.ClaimantId = data.ClaimantId;
            if (!row.IsNullOrMissing("CliamId"))
                c.ClaimId = data.CliamId;
            if (!row.IsNullOrMissing("Uuid"))
                c.Uuid = data.Uuid;
            if (!row.IsNullOrMissing("DriverNumber"))
                c.DriverNumber = data.DriverNumber;
            if (!row.IsNullOrMissing("DriverAction"))
                c.DriverAction = data.DriverAction;
            if (!row.IsNullOrMissing("LicenseNumber"))
                c.LicenseInfo.LicenseNumber = data.LicenseNumber;
            if (!row.IsNullOrMissing("LicenseState"))
                c.LicenseInfo.LicenseState = data.LicenseState;
            if (!row.IsNullOrMissing("DateAded"))
                c.DateAded = data.DateAded;
            if (!row.IsNullOrMissing("LastModified"))
                c.LastModified = data.LastModified;
            if (!row.IsNullOrMissing("Title"))
                c.Title = data.Title;
            if (!row.IsNullOrMissing("FirstName"))
                c.FirstName = data.FirstName;
            if (!row.IsNullOrMissing("MiddleName"))
                c.MiddleName = data.MiddleName;
            if (!row.IsNullOrMissing("LastName"))
                c.LastName = data.LastName;
            if (!row.IsNullOrMissing("Suffix"))
                c.Suffix = data.Suffix;
            if (!row.IsNullOrMissing("DateOfBirth"))
                c.DateOfBirth = data.DateOfBirth;
            if (!row.IsNullOrMissing("Gender"))
                c.Gender = data.Gender;
            // Only TaxId passes through Decode; every other column is copied as read.
            if (!row.IsNullOrMissing("TaxId"))
                c.TaxId = Decode(data.TaxId);
            return c;
        }
    }
}
