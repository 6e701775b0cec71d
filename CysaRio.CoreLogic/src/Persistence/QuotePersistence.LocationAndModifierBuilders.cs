/*
 * Turns rows from quote query results into location and modifier objects supplied by the service
 * locator. Each column is copied only when the row's null-or-missing check passes, so the object
 * keeps whatever values it was created with for absent or null columns. Both builders are virtual,
 * so a subclass can change how rows are mapped.
 */
using CysaRio.CoreLogic.Services;
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using System;
using System.Data;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual ILocation BuildLocation(DataRow row)
        {
            // The concrete type and starting property values come from whatever the service
            // locator has registered for ILocation.
            var obj = ServiceLocator.Instance().GetService<ILocation>();
            // Field<T> unboxes the stored value, so each column's type must match T exactly; for
            // example, a long stored in LocationId would throw here rather than be converted.
            if (!row.IsNullOrMissing("LocationId")) obj.LocationId = row.Field<int>("LocationId");
            if (!row.IsNullOrMissing("LocationNumber")) obj.LocationNumber = row.Field<int>("LocationNumber");
            if (!row.IsNullOrMissing("QuoteId")) obj.QuoteId = row.Field<int>("QuoteId");
            if (!row.IsNullOrMissing("Address1")) obj.Address1 = row.Field<string>("Address1");
            if (!row.IsNullOrMissing("Address2")) obj.Address2 = row.Field<string>("Address2");
            if (!row.IsNullOrMissing("City")) obj.City = row.Field<string>("City");
            if (!row.IsNullOrMissing("County")) obj.County = row.Field<string>("County");
            if (!row.IsNullOrMissing("State")) obj.State = row.Field<string>("State");
            if (!row.IsNullOrMissing("PostalCode")) obj.PostalCode = row.Field<string>("PostalCode");
            if (!row.IsNullOrMissing("IsDeleted")) obj.IsDeleted = row.Field<bool>("IsDeleted");
            if (!row.IsNullOrMissing("VerifiedHash")) obj.VerifiedHash = row.Field<string>("VerifiedHash");
            // Longitude and Latitude must be stored as double; a decimal or float column fails the
            // unboxing in Field<double>.
            if (!row.IsNullOrMissing("Longitude")) obj.Longitude = row.Field<double>("Longitude");
            if (!row.IsNullOrMissing("Latitude")) obj.Latitude = row.Field<double>("Latitude");
            if (!row.IsNullOrMissing("GeoCodeHash")) obj.GeoCodeHash = row.Field<string>("GeoCodeHash");
            if (!row.IsNullOrMissing("DateAdded")) obj.DateAdded = row.Field<DateTime>("DateAdded");
            if (!row.IsNullOrMissing("LastModified")) obj.LastModified = row.Field<DateTime>("LastModified");
            if (!row.IsNullOrMissing("Uuid")) obj.Uuid = row.Field<string>("Uuid");
            if (!row.IsNullOrMissing("VerificationOverride")) obj.VerificationOverride = row.Field<bool>("VerificationOverride");
            if (!row.IsNullOrMissing("ZipFour")) obj.ZipFour = row.Field<string>("ZipFour");
            return obj;
        }

        public virtual IModifier BuildModifier(DataRow row)
        {
            // Properties read through this dynamic view are bound at runtime, so a type that
            // doesn't suit the target property fails only when the assignment runs, not at compile
            // time.
            var data = row.AsDynamic();
            var obj = ServiceLocator.Instance().GetService<IModifier>();
            // The check runs against the row itself before the dynamic read, so a missing or null
            // column is never read.
            if (!row.IsNullOrMissing("ModifierId")) obj.ModifierId = data.ModifierId;
            if (!row.IsNullOrMissing("QuoteId")) obj.QuoteId = data.QuoteId;
            if (!row.IsNullOrMissing("ModifierTypeId")) obj.ModifierTypeId = data.ModifierTypeId;
            if (!row.IsNullOrMissing("ModifierScopeId")) obj.ModifierScopeId = data.ModifierScopeId;
            if (!row.IsNullOrMissing("ModifierReference")) obj.ModifierReference = data.ModifierReference;
            if (!row.IsNullOrMissing("IsDeleted")) obj.IsDeleted = data.IsDeleted;
            if (!row.IsNullOrMissing("DateAdded")) obj.DateAdded = data.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) obj.LastModified = data.LastModified;
            return obj;
        }
    }
}
