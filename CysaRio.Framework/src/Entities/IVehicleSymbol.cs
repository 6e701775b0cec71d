/*
 * Stores one named symbol value for a vehicle. Despite the Id suffix, its type field is the
 * VehicleSymbolType enum rather than a plain int.
 */
namespace CysaRio.Framework.Entities
{
    using CysaRio.Framework.Enums;
    using System;

    public interface IVehicleSymbol
    {
        int VehicleSymbolId { get; set; }
        int VehicleId { get; set; }
        string Name { get; set; }
        string Value { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        VehicleSymbolType VehicleSymbolTypeId { get; set; }
    }
}
