/*
 * Builds one prior-insurance entity from a single DataRow, copying each of ten named columns only
 * when IsNullOrMissing returns false for it, so absent or null columns leave the entity's own
 * values unchanged.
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
        public virtual IPriorInsurance BuildPriorInsurance(DataRow row)
        {
            var thisRow = row.AsDynamic();
            // The concrete type comes from whatever the service locator has registered for
            // IPriorInsurance, and any property not set below keeps that instance's initial value.
            var entity = ServiceLocator.Instance().GetService<IPriorInsurance>();

            // Each check reads the raw row by column name, while the assignment reads the same
            // column through the dynamic wrapper.
            if (!row.IsNullOrMissing("PriorInsuranceId"))
                entity.PriorInsuranceId = thisRow.PriorInsuranceId;

            if (!row.IsNullOrMissing("QuoteId"))
                entity.QuoteId = thisRow.QuoteId;

            if (!row.IsNullOrMissing("DateAdded"))
                entity.DateAdded = thisRow.DateAdded;

            if (!row.IsNullOrMissing("LastModified"))
                entity.LastModified = thisRow.LastModified;

            if (!row.IsNullOrMissing("IsDeleted"))
                entity.IsDeleted = thisRow.IsDeleted;

            if (!row.IsNullOrMissing("CarrierName"))
                entity.CarrierName = thisRow.CarrierName;

            if (!row.IsNullOrMissing("LapseDays"))
                entity.LapseDays = thisRow.LapseDays;

            if (!row.IsNullOrMissing("ExpirationDate"))
                entity.ExpirationDate = thisRow.ExpirationDate;

            if (!row.IsNullOrMissing("BiLimit"))
                entity.BiLimit = thisRow.BiLimit;

            if (!row.IsNullOrMissing("PdLimit"))
                entity.PdLimit = thisRow.PdLimit;

            // A row matching none of the columns still returns a new, unpopulated entity rather
            // than null.
            return entity;
        }

    }
}
