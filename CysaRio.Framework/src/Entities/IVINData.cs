/*
 * Holds vehicle attributes keyed by a VIN or VIN pattern: make, model, year, body, engine, safety
 * equipment, weight, tonnage and price ranges, and a list of vehicle symbols.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    public interface IVINData
    {
        /// <summary>
        /// The safety features are nullable bools, while IVehicle's AntiLockBrakes and
        /// DaytimeRunningLights are plain bools. Copying across therefore needs a choice for null.
        /// </summary>
        bool? AntilockBrakingSystem { get; set; }
        string AntiTheft { get; set; }
        string AutonomyLevel { get; set; }
        string BodyStyle { get; set; }
        string Class { get; set; }
        int Cylinders { get; set; }
        bool? DaytimeRunningLights { get; set; }
        DateTime EffectiveDate { get; set; }
        bool? ElectronicStabilityControl { get; set; }
        string EngineSize { get; set; }
        string EngineType { get; set; }
        int GrossVehicleWeight { get; set; }
        int Horsepower { get; set; }
        string Make { get; set; }
        string Model { get; set; }
        int NumberOfDoors { get; set; }
        int PayloadCapacity { get; set; }
        string Performance { get; set; }
        /// <summary>
        /// PriceNewFrom/PriceNewTo and TonnageFrom/TonnageTo each hold a range as two ints, and
        /// nothing here checks that From is not above To.
        /// </summary>
        int PriceNewFrom { get; set; }
        int PriceNewTo { get; set; }
        string Restraint { get; set; }
        int TonnageFrom { get; set; }
        int TonnageTo { get; set; }
        string Transmission { get; set; }
        List<IVehicleSymbol> VehicleSymbols { get; set; }
        string VehicleType { get; set; }
        string VIN { get; set; }
        string VINPattern { get; set; }
        string Wheelbase { get; set; }
        int Year { get; set; }
    }
}
