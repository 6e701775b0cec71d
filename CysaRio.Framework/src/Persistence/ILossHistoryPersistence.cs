/*
 * Yields a loss history in one of two ways: by requesting a report for an address, drivers and
 * vehicles, or by building it from an XML string.
 */
using CysaRio.Framework.Entities;
using System.Collections.Generic;

namespace CysaRio.Framework.Persistence
{
    public interface ILossHistoryPersistence
    {
        ILossHistory GetLossReport(string reference, IAddressable address, List<IDriver> drivers, List<IVehicle> vehicles);

        ILossHistory PrepareLossHistoryResponse(string xml);
    }
}
