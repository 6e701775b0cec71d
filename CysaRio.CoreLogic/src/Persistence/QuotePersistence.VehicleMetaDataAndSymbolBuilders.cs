using System;
using System.Data;

using CysaRio.Helpers;

using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Enums;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Absent or null columns leave the located instance's own defaults in place, so a partial
        /// row still yields an object.
        /// </summary>
        public virtual IMetaData BuildVehicleMetaData(DataRow row)
        {
            // Treat the DataRow as dynamic so its columns can be read as members
            dynamic o = row.AsDynamic();

            // Get the IMetaData instance
            IMetaData md = ServiceLocator.Instance().GetService<IMetaData>();

            // Now fill the IMetaData details
            if (!row.IsNullOrMissing("VehicleMetaDataId")) md.MetaDataId = (int)o.VehicleMetaDataId;
            // The metadata row's VehicleId becomes the generic ParentId, so this entry hangs off a
            // vehicle rather than another parent type.
            if (!row.IsNullOrMissing("VehicleId")) md.ParentId = (int)o.VehicleId;
            if (!row.IsNullOrMissing("IsDeleted")) md.IsDeleted = (bool)o.IsDeleted;
            if (!row.IsNullOrMissing("DataName")) md.DataName = (string)o.DataName;
            if (!row.IsNullOrMissing("DataValue")) md.DataValue = (string)o.DataValue;

            // The dynamic casts unbox the stored value as-is, so a column typed differently from
            // DateTime throws at run time.
            if (!row.IsNullOrMissing("DateAdded")) md.DateAdded = (DateTime)o.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) md.LastModified = (DateTime)o.LastModified;

            // And return the result
            return md;
        }

        public virtual IVehicleSymbol BuildVehicleSymbol(DataRow row)
        {
            // Create the target object
            IVehicleSymbol vs = ServiceLocator.Instance().GetService<IVehicleSymbol>();

            // Fill in the details
            if (!row.IsNullOrMissing("VehicleSymbolId")) vs.VehicleSymbolId = row.Field<int>("VehicleSymbolId");
            if (!row.IsNullOrMissing("VehicleId")) vs.VehicleId = row.Field<int>("VehicleId");
            // The stored integer maps straight onto VehicleSymbolType, so a value with no matching
            // member is still accepted unchecked.
            if (!row.IsNullOrMissing("VehicleSymbolTypeId")) vs.VehicleSymbolTypeId = (VehicleSymbolType)row.Field<int>("VehicleSymbolTypeId");
            if (!row.IsNullOrMissing("Value")) vs.Value = row.Field<string>("Value");

            // At this stage we have a new object composed from the db results - return it
            return vs;
        }
    }
}
