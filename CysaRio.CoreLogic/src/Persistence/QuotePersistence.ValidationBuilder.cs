/*
 * Maps one database row onto a validation entity, copying each column that exists and holds a
 * value onto the property of the same name, so queries returning only some columns still map.
 */
using System.Data;

using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;

using static CysaRio.Helpers.ObjectExtensions;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual IValidation BuildValidation(DataRow row)
        {
            // The instance comes from the service locator, so its concrete type and starting
            // property values are whatever is registered.
            IValidation entity = Locator.GetService<IValidation>();
            // Reads through the dynamic view bind at runtime, so a column type that cannot convert
            // to its property fails only when assigned.
            var dyn = row.AsDynamic();
            // Each guard skips absent or null columns, leaving that property at the located
            // instance's own value instead of failing.
            if (!row.IsNullOrMissing("ValidationId")) entity.ValidationId = dyn.ValidationId;
            if (!row.IsNullOrMissing("QuoteId")) entity.QuoteId = dyn.QuoteId;
            if (!row.IsNullOrMissing("Scope")) entity.Scope = dyn.Scope;
            if (!row.IsNullOrMissing("SubjectId")) entity.SubjectId = dyn.SubjectId;
            if (!row.IsNullOrMissing("IsApproved")) entity.IsApproved = dyn.IsApproved;
            if (!row.IsNullOrMissing("DateApproved")) entity.DateApproved = dyn.DateApproved;
            if (!row.IsNullOrMissing("ApprovedBy")) entity.ApprovedBy = dyn.ApprovedBy;
            if (!row.IsNullOrMissing("RuleName")) entity.RuleName = dyn.RuleName;
            if (!row.IsNullOrMissing("ErrorMessage")) entity.ErrorMessage = dyn.ErrorMessage;
            if (!row.IsNullOrMissing("IsDeleted")) entity.IsDeleted = dyn.IsDeleted;
            if (!row.IsNullOrMissing("DateAdded")) entity.DateAdded = dyn.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) entity.LastModified = dyn.LastModified;
            return entity;
        }
    }
}
