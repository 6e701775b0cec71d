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
            // Dynamic access lets each assignment take the column's runtime type, so a column
            // whose stored type does not match the property fails only at run time, on that
            // assignment.
            dynamic _rowDynamic = row.AsDynamic();

            // The driver comes from the service locator rather than a constructor, so the concrete
            // type and its starting values are decided by whatever is registered for IDriver.
            IDriver _returnValue = ServiceLocator.Instance().GetService<IDriver>();

            // Every field follows the same rule: a column that is absent from the row or holds a
            // database null is skipped, leaving the property at whatever default the located
            // instance gives it, so a partial select yields a partially filled driver rather than
            // an error.
            if (!(row.IsNullOrMissing("QuoteId")))
                _returnValue.QuoteId = _rowDynamic.QuoteId;

            if (!(row.IsNullOrMissing("DriverNumber")))
                _returnValue.DriverNumber = _rowDynamic.DriverNumber;

            if (!(row.IsNullOrMissing("DriverId")))
                _returnValue.DriverId = _rowDynamic.DriverId;

            if (!(row.IsNullOrMissing("FirstName")))
                _returnValue.FirstName = _rowDynamic.FirstName;

            if (!(row.IsNullOrMissing("MiddleName")))
                _returnValue.MiddleName = _rowDynamic.MiddleName;

            if (!(row.IsNullOrMissing("LastName")))
                _returnValue.LastName = _rowDynamic.LastName;

            if (!(row.IsNullOrMissing("Suffix")))
                _returnValue.Suffix = _rowDynamic.Suffix;

            if (!(row.IsNullOrMissing("DateOfBirth")))
                _returnValue.DateOfBirth = _rowDynamic.DateOfBirth;

            if (!(row.IsNullOrMissing("Gender")))
                _returnValue.Gender = _rowDynamic.Gender;

            if (!(row.IsNullOrMissing("MaritalStatusId")))
                _returnValue.MaritalStatusId = _rowDynamic.MaritalStatusId;

            if (!(row.IsNullOrMissing("RelationshipId")))
                _returnValue.RelationshipId = _rowDynamic.RelationshipId;

            if (!(row.IsNullOrMissing("IsExcluded")))
                _returnValue.IsExcluded = _rowDynamic.IsExcluded;

            if (!(row.IsNullOrMissing("IsDeleted")))
                _returnValue.IsDeleted = _rowDynamic.IsDeleted;

            if (!(row.IsNullOrMissing("Uuid")))
                _returnValue.Uuid = _rowDynamic.Uuid;

            if (!(row.IsNullOrMissing("LastModified")))
                _returnValue.LastModified = _rowDynamic.LastModified;

            if (!(row.IsNullOrMissing("DateAdded")))
                _returnValue.DateAdded = _rowDynamic.DateAdded;

            if (!(row.IsNullOrMissing("OccupationalStatusId")))
                _returnValue.OccupationalStatusId = _rowDynamic.OccupationalStatusId;

            if (!(row.IsNullOrMissing("SR22Requested")))
                _returnValue.SR22Requested = _rowDynamic.SR22Requested;

            // The tax number is the only column not copied as stored: it passes through Decode
            // first, and only when the column is present and not null, so a missing value is never
            // decoded.
            if (!(row.IsNullOrMissing("TaxId")))
                _returnValue.TaxId = Decode(_rowDynamic.TaxId);

            if (!(row.IsNullOrMissing("MVRStatusId")))
                _returnValue.MVRStatusId = _rowDynamic.MVRStatusId;

            if (!(row.IsNullOrMissing("IsDistantStudent")))
                _returnValue.IsDistantStudent = _rowDynamic.IsDistantStudent;

            if (!(row.IsNullOrMissing("IsGoodDriver")))
                _returnValue.IsGoodDriver = _rowDynamic.IsGoodDriver;

            if (!(row.IsNullOrMissing("IsGoodStudent")))
                _returnValue.IsGoodStudent = _rowDynamic.IsGoodStudent;

            if (!(row.IsNullOrMissing("IsTrainingCredit")))
                _returnValue.IsTrainingCredit = _rowDynamic.IsTrainingCredit;

            if (!(row.IsNullOrMissing("TrainingCompletionDate")))
                _returnValue.TrainingCompletionDate = _rowDynamic.TrainingCompletionDate;

            return _returnValue;
        }
    }
}
