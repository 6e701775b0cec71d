/*
 * Turns one DataRow into an IUnderwritingFlag entity that comes from the service locator. Each
 * column is checked with IsNullOrMissing before it is copied, so a column that fails that check
 * leaves the entity's initial value in place. DateCleared is the only column whose value is
 * changed on the way.
 */
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using System;
using System.Data;
using CysaRio.Helpers;
using CysaRio.Framework;
using System.Data.SqlTypes;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual IUnderwritingFlag BuildUnderwritingFlag(DataRow row)
        {
            // Through dynamic, each column is read by name and converted to the property's type at
            // run time, so a column type that doesn't match fails at that assignment, not at
            // compile time.
            dynamic dynamicRow = row.AsDynamic();
            IUnderwritingFlag entity = ServiceLocator.Instance().GetService<IUnderwritingFlag>();
            if (!row.IsNullOrMissing("UnderwritingFlagId")) { entity.UnderwritingFlagId = dynamicRow.UnderwritingFlagId; }
            if (!row.IsNullOrMissing("FlagScopeId")) { entity.FlagScopeId = dynamicRow.FlagScopeId; }
            if (!row.IsNullOrMissing("FlagListId")) { entity.FlagListId = dynamicRow.FlagListId; }
            if (!row.IsNullOrMissing("FlagReference")) { entity.FlagReference = dynamicRow.FlagReference; }
            if (!row.IsNullOrMissing("QuoteId")) { entity.QuoteId = dynamicRow.QuoteId; }
            if (!row.IsNullOrMissing("IsDeleted")) { entity.IsDeleted = dynamicRow.IsDeleted; }
            if (!row.IsNullOrMissing("DateAdded")) { entity.DateAdded = dynamicRow.DateAdded; }
            if (!row.IsNullOrMissing("LastModified")) { entity.LastModified = dynamicRow.LastModified; }
            if (!row.IsNullOrMissing("IsCleared")) { entity.IsCleared = dynamicRow.IsCleared; }
            if (!row.IsNullOrMissing("ClearedBy")) { entity.ClearedBy = dynamicRow.ClearedBy; }
            // A stored value equal to SqlDateTime's minimum, the earliest date SQL Server's
            // datetime can hold, comes back as DateTime.MinValue. Any other value is copied as it
            // is.
            if (!row.IsNullOrMissing("DateCleared")) { entity.DateCleared = dynamicRow.DateCleared.Equals(SqlDateTime.MinValue.Value) ? DateTime.MinValue : dynamicRow.DateCleared; }
            if (!row.IsNullOrMissing("HardStop")) { entity.HardStop = dynamicRow.HardStop; }
            if (!row.IsNullOrMissing("IsPrivate")) { entity.IsPrivate = dynamicRow.IsPrivate; }
            if (!row.IsNullOrMissing("FlagDescription")) { entity.FlagDescription = dynamicRow.FlagDescription; }

            // Fields whose columns failed the check keep whatever values the located instance
            // started with.
            return entity;
        }
    }
}
