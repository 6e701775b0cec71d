/*
 * Describes a vehicle on a quote: VIN, year, make and model, values, usage and mileage, safety and
 * condition flags, and garaging and commuting address ids. It also holds lists of custom
 * equipment, additional interests, coverages, metadata, symbols and existing damages. Most
 * type-like fields are int ids, while Make, Model and BodyStyle are strings.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    public interface IVehicle
    {
        /// <summary>
        /// AssignedDriver is an int, not an IDriver, so the driver itself cannot be reached from
        /// here.
        /// </summary>
        int AssignedDriver { get; set; }
        int Cylinders { get; set; }
        int AntiTheftTypeId { get; set; }
        /// <summary>
        /// CostNewAmount, ActualCashValue and StatedValue are whole ints, while
        /// PhysicalDamageSurcharge below is a decimal.
        /// </summary>
        int CostNewAmount { get; set; }
        int ActualCashValue { get; set; }
        int StatedValue { get; set; }
        int RestraintTypeId { get; set; }
        bool IsGrayMarket { get; set; }
        bool AntiLockBrakes { get; set; }
        bool IsStolen { get; set; }
        bool IsSevereIssues { get; set; }
        bool IsUsedByOthers { get; set; }
        bool DaytimeRunningLights { get; set; }
        int HistoryScore { get; set; }
        int VehicleId { get; set; }
        int QuoteId { get; set; }
        int VehicleNumber { get; set; }
        int LookupTypeId { get; set; }
        string VIN { get; set; }
        string VINPattern { get; set; }
        int Year { get; set; }
        string Make { get; set; }
        string Model { get; set; }
        int BodyTypeId { get; set; }
        int PerformanceTypeId { get; set; }
        int PrimaryUseTypeId { get; set; }
        string LicensePlate { get; set; }
        int OneWayMiles { get; set; }
        int AnnualMileage { get; set; }
        int OdometerReading { get; set; }
        int DaysCommuting { get; set; }
        string Color { get; set; }
        /// <summary>
        /// GaragingAddress and CommutingAddress are int ids, like the address fields on IQuote.
        /// </summary>
        int GaragingAddress { get; set; }
        int CommutingAddress { get; set; }
        string VerifiedHash { get; set; }
        bool IsSalvaged { get; set; }
        bool IsFlooded { get; set; }
        bool IsDeleted { get; set; }
        bool IsFourWheelDrive { get; set; }
        string LicensePlateState { get; set; }
        string BodyStyle { get; set; }
        string Uuid { get; set; }
        /// <summary>
        /// PurchaseDate is the only nullable date on the vehicle.
        /// </summary>
        DateTime? PurchaseDate { get; set; }
        bool IsConvertible { get; set; }
        bool HighRisk { get; set; }
        string LossDisposition { get; set; }
        int OwnershipTypeId { get; set; }
        decimal PhysicalDamageSurcharge { get; set; }
        bool IsUnacceptable { get; set; }
        bool IsISOOverride { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }

        List<ICustomEquipment> CustomEquipment { get; set; }
        List<IAdditionalInterest> AdditionalInterests { get; set; }
        List<ICoverage> Coverages { get; set; }
        List<IMetaData> MetaData { get; set; }
        /// <summary>
        /// Symbols uses the same IVehicleSymbol type as IVINData.VehicleSymbols.
        /// </summary>
        List<IVehicleSymbol> Symbols { get; set; }
        List<IExistingDamage> ExistingDamages { get; set; }
    }
}
