/*
 * Declares a prior-loss record tied to a quote. It holds carrier and CLUE file identifiers, fault
 * and challenge flags, the vehicle involved, adjuster and status, and child lists of claimants and
 * payments.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Prior loss on a quote with its claimants and payments.
    /// </summary>
    public interface IClaim
    {
        int ClaimId { get; set; }
        int QuoteId { get; set; }
        string Uuid { get; set; }
        string CarrierId { get; set; }
        string ClaimAssociation { get; set; }
        int ClaimSequenceNumber { get; set; }
        string ClaimNumber { get; set; }
        string CLUEFileNumber { get; set; }
        /// <summary>
        /// Fault is a free string, while the challenge and chargeable flags are booleans. This
        /// interface does not restrict which values the string may hold.
        /// </summary>
        string AtFaultIndicator { get; set; }
        bool DriverChallengeable { get; set; }
        bool FaultChallengeable { get; set; }
        bool Chargeable { get; set; }
        /// <summary>
        /// Non-nullable, so a claim without a known loss date still carries DateTime's default
        /// value.
        /// </summary>
        DateTime LossDate { get; set; }
        bool IsSubject { get; set; }
        bool ViolationAssigned { get; set; }
        int SourceId { get; set; }
        string VehicleMake { get; set; }
        string VehicleModel { get; set; }
        string VehicleVIN { get; set; }
        int PolicyHolderNumber { get; set; }
        int OperatorNumber { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        /// <summary>
        /// Each claimant and payment carries a ClaimId that points back to this claim's ClaimId.
        /// </summary>
        List<IClaimant> Claimants { get; set; }
        List<IClaimPayment> ClaimPayments { get; set; }
        string AdjusterName { get; set; }
        string ClaimStatus { get; set; }
    }
}
