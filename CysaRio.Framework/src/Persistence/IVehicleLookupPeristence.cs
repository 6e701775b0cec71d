/*
 * Looks up vehicle data by VIN, by year, make, model and body style, or by plate and state. Each
 * of these lookups takes an effective date. The string and int list members narrow step by step:
 * years first, then makes for a year, models for a year and make, and body types for all three.
 */
using CysaRio.Framework.Entities;
using System.Collections.Generic;
using System;

namespace CysaRio.Framework.Persistence
{
    public interface IVehicleLookupPeristence
    {
        IVINData GetVehicleByVin(string vin, DateTime effectiveDate);

        List<IVINData> GetVehiclesByModel(int year, string make, string model, string bodyStyle, DateTime effectiveDate);

        List<string> GetVehicleMakes(int year);

        List<string> GetVehicleModels(int year, string make);

        List<string> GetVehicleBodyTypes(int year, string make, string model);

        List<int> GetVehicleYears();

        List<IVINData> GetVehiclesByPlate(string plates, string state, DateTime effectiveDate);
    }
}
