/*
 * Describes one claim in a loss report, linking a vehicle, a driver, the policy holder and their
 * addresses to the claim ids, fault indicator, loss date, source and payments.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    public interface ILossReportItem
    {
        IVehicle VehicleInfo { get; set; }
        IDriver DriverInfo { get; set; }
        IDriver PolicyHolder { get; set; }
        IAddressable PolicyHolderAddress { get; set; }
        IAddressable DriverAddress { get; set; }
        string AtFaultIndicator { get; set; }
        string ClaimAssociation { get; set; }
        string ClaimId { get; set; }
        string ClaimNumber { get; set; }
        /// <summary>
        /// ClaimSeqNum is an int, while the other claim identifiers are strings.
        /// </summary>
        int ClaimSeqNum { get; set; }
        string ClueFileNumber { get; set; }
        DateTime LossDate { get; set; }
        string Source { get; set; }
        List<IClaimPayment> ClaimPaymentInfo { get; set; }
    }
}
