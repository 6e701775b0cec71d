/*
 * Maps one data row onto a driver entity. BuildDriver gets an IDriver from the service locator,
 * then reads the row through a dynamic view and copies each column that passes the row check onto
 * the property of the same name. A column the check rejects leaves that property untouched. The
 * method is virtual, so a subclass can replace the mapping.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using CysaRio.Framework;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Entities;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Build entity from data row
        /// </summary>
        /// <param name="row">Row</param>
        /// <returns>Entity</returns>
        public virtual IDriver BuildDriver(DataRow row)
        {
            // The dynamic view lets each column be read by property name, and each assignment is
            // bound at run time, so a value that does not convert to the property type fails only
            // when its line runs.
            dynamic data = row.AsDynamic();

            // The entity comes from the service locator rather than a constructor, so the
            // registered IDriver implementation decides the concrete type and any starting
            // property values.
            IDriver driver = ServiceLocator.Instance().GetService<IDriver>();

            // Each guard tests the row by column name before the dynamic read, so a rejected
            // column is never read or assigned.
            if (!(row.IsNullOrMissing("QuoteId")))
                driver.QuoteId = data.QuoteId;

            if (!(row.IsNullOrMissing("DriverNumber")))
                driver.DriverNumber = data.DriverNumber;

            if (!(row.IsNullOrMissing("DriverId")))
                driver.DriverId = data.DriverId;

            if (!(row.IsNullOrMissing("FirstName")))
                driver.FirstName = data.FirstName;

            if (!(row.IsNullOrMissing("MiddleName")))
                driver.MiddleName = data.MiddleName;

            if (!(row.IsNullOrMissing("LastName")))
                driver.LastName = data.LastName;

            if (!(row.IsNullOrMissing("Suffix")))
                driver.Suffix = data.Suffix;

            if (!(row.IsNullOrMissing("DateOfBirth")))
                driver.DateOfBirth = data.DateOfBirth;

            if (!(row.IsNullOrMissing("Gender")))
                driver.Gender = data.Gender;

            if (!(row.IsNullOrMissing("MaritalStatusId")))
                driver.MaritalStatusId = data.MaritalStatusId;

            if (!(row.IsNullOrMissing("RelationshipId")))
                driver.RelationshipId = data.RelationshipId;

            if (!(row.IsNullOrMissing("IsExcluded")))
                driver.IsExcluded = data.IsExcluded;

            if (!(row.IsNullOrMissing("IsDeleted")))
                driver.IsDeleted = data.IsDeleted;

            if (!(row.IsNullOrMissing("Uuid")))
                driver.Uuid = data.Uuid;

            if (!(row.IsNullOrMissing("LastModified")))
                driver.LastModified = data.LastModified;

            if (!(row.IsNullOrMissing("DateAdded")))
                driver.DateAdded = data.DateAdded;

            if (!(row.IsNullOrMissing("OccupationalStatusId")))
                driver.OccupationalStatusId = data.OccupationalStatusId;

            if (!(row.IsNullOrMissing("SR22Requested")))
                driver.SR22Requested = data.SR22Requested;

            // TaxId is the one column passed through Decode before assignment; every other column
            // is copied as read.
            if (!(row.IsNullOrMissing("TaxId")))
                driver.TaxId = Decode(data.TaxId);

            if (!(row.IsNullOrMissing("MVRStatusId")))
                driver.MVRStatusId = data.MVRStatusId;

            if (!(row.IsNullOrMissing("IsDistantStudent")))
                driver.IsDistantStudent = data.IsDistantStudent;

            if (!(row.IsNullOrMissing("IsGoodDriver")))
                driver.IsGoodDriver = data.IsGoodDriver;

            if (!(row.IsNullOrMissing("IsGoodStudent")))
                driver.IsGoodStudent = data.IsGoodStudent;

            if (!(row.IsNullOrMissing("IsTrainingCredit")))
                driver.IsTrainingCredit = data.IsTrainingCredit;

            if (!(row.IsNullOrMissing("TrainingCompletionDate")))
                driver.TrainingCompletionDate = data.TrainingCompletionDate;

            // If no column passed its check, the entity is returned holding only the values it had
            // from the locator.
            return driver;
        }
    }
}
