using CysaRio.CoreLogic.Services;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using System;
using System.Data;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual ILocation BuildLocation(System.Data.DataRow row)
        {
            var obj = CysaRio.Framework.ServiceLocator.Instance().GetService<CysaRio.Framework.Entities.ILocation>();
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "LocationId")) obj.LocationId = row.Field<int>("LocationId");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "LocationNumber")) obj.LocationNumber = row.Field<int>("LocationNumber");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "QuoteId")) obj.QuoteId = row.Field<int>("QuoteId");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "Address1")) ((IAddressable)obj).Address1 = row.Field<string>("Address1");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "Address2")) ((IAddressable)obj).Address2 = row.Field<string>("Address2");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "City")) ((IAddressable)obj).City = row.Field<string>("City");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "County")) ((IAddressable)obj).County = row.Field<string>("County");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "State")) ((IAddressable)obj).State = row.Field<string>("State");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "PostalCode")) ((IAddressable)obj).PostalCode = row.Field<string>("PostalCode");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "IsDeleted")) obj.IsDeleted = row.Field<bool>("IsDeleted");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "VerifiedHash")) obj.VerifiedHash = row.Field<string>("VerifiedHash");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "Longitude")) ((IAddressable)obj).Longitude = row.Field<double>("Longitude");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "Latitude")) ((IAddressable)obj).Latitude = row.Field<double>("Latitude");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "GeoCodeHash")) obj.GeoCodeHash = row.Field<string>("GeoCodeHash");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "DateAdded")) obj.DateAdded = row.Field<DateTime>("DateAdded");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "LastModified")) obj.LastModified = row.Field<DateTime>("LastModified");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "Uuid")) obj.Uuid = row.Field<string>("Uuid");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "VerificationOverride")) obj.VerificationOverride = row.Field<bool>("VerificationOverride");
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "ZipFour")) ((IAddressable)obj).ZipFour = row.Field<string>("ZipFour");
            return (ILocation)obj;
        }

        public virtual IModifier BuildModifier(System.Data.DataRow row)
        {
            var tempObj = row.AsDynamic();
            var obj = CysaRio.Framework.ServiceLocator.Instance().GetService<CysaRio.Framework.Entities.IModifier>();
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "ModifierId")) obj.ModifierId = tempObj.ModifierId;
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "QuoteId")) obj.QuoteId = tempObj.QuoteId;
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "ModifierTypeId")) obj.ModifierTypeId = tempObj.ModifierTypeId;
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "ModifierScopeId")) obj.ModifierScopeId = tempObj.ModifierScopeId;
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "ModifierReference")) obj.ModifierReference = tempObj.ModifierReference;
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "IsDeleted")) obj.IsDeleted = tempObj.IsDeleted;
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "DateAdded")) obj.DateAdded = tempObj.DateAdded;
            if (!CysaRio.Helpers.ObjectExtensions.IsNullOrMissing(row, "LastModified")) obj.LastModified = tempObj.LastModified;
            return (IModifier)obj;
        }
    }
}
