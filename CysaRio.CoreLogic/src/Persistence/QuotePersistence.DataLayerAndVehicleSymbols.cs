/*
 * Maps data rows from the quote data provider into violation and vehicle symbol entities, and
 * writes vehicle symbols back through that provider. Layer resolves the provider from the service
 * locator on first access and caches it in _layer, so later calls reuse that instance unless a
 * subclass overrides Layer. Saving a symbol chooses between insert and update by whether its id is
 * zero.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
        public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
        {

            public readonly IServiceLocator Locator = ServiceLocator.Instance();

            protected IQuoteDataProvder _layer = null;
            public virtual IQuoteDataProvder Layer
            {
                get
                {
                    if (_layer == null)
                        _layer = Locator.GetService<IQuoteDataProvder>();
                    return _layer;
                }
            }

            #region Violation


            private IViolation BuildAdditionalDriverViolation(DataRow row)
            {
                dynamic r = row.AsDynamic();
                var result = Locator.GetService<IViolation>();
                // Each column is copied only when present and non-null, so an absent column leaves
                // whatever default the located IViolation instance already holds.
                if (!row.IsNullOrMissing("ViolationId")) result.ViolationId = r.ViolationId;
                if (!row.IsNullOrMissing("DriverId")) result.DriverId = r.DriverId;
                if (!row.IsNullOrMissing("SourceId")) result.SourceId = r.SourceId;
                if (!row.IsNullOrMissing("IncidentDate")) result.IncidentDate = r.IncidentDate;
                if (!row.IsNullOrMissing("ConvictionDate")) result.ConvictionDate = r.ConvictionDate;
                if (!row.IsNullOrMissing("IsDeleted")) result.IsDeleted = r.IsDeleted;
                if (!row.IsNullOrMissing("DateAdded")) result.DateAdded = r.DateAdded;
                if (!row.IsNullOrMissing("LastModified")) result.LastModified = r.LastModified;

                return result;
            }

            #endregion
            #region VehicleSymbols
            public List<IVehicleSymbol> SelectVehicleSymbolsByVehicleId(int vehicleId, bool showDeleted = false)
            {
                var data = Layer.SelectVehicleSymbolsByVehicleId(vehicleId, showDeleted);
                // A null or empty result gives null rather than an empty list, so callers must
                // check for null.
                if (data.IsNullOrEmpty())
                    return null;
                return data.AsEnumerable().Select(X => BuildVehicleSymbol(X)).ToList();
            }
            public int InsertVehicleSymbol(IVehicleSymbol symbol)
            {
                // The provider's new id is written back onto the symbol, so saving the same object
                // again takes the update path.
                symbol.VehicleSymbolId = Layer.InsertVehicleSymbol(symbol.VehicleId, (int)symbol.VehicleSymbolTypeId, symbol.Value, symbol.IsDeleted);
                return symbol.VehicleSymbolId;
            }
            public void UpdateVehicleSymbol(IVehicleSymbol symbol)
            {
                // Here the provider takes the type id before the vehicle id, the reverse of the
                // insert call's order.
                Layer.UpdateVehicleSymbol(symbol.VehicleSymbolId, (int)symbol.VehicleSymbolTypeId, symbol.VehicleId, symbol.Value, symbol.IsDeleted);
            }
            public void SaveVehcleSymbol(IVehicleSymbol symbol)
            {
                // Zero marks a symbol not yet stored: a symbol with id 0 is inserted and receives
                // its new id, while one with id 42 is updated in place.
                if (symbol.VehicleSymbolId == 0)
                    InsertVehicleSymbol(symbol);
                else
                    UpdateVehicleSymbol(symbol);
            }
            #endregion

        }
}
