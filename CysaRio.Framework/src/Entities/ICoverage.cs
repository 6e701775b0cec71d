/*
 * Declares a coverage line's data: its quote, vehicle, code and limit links, options, premium
 * figures, scope and audit fields.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    /// <summary>
    /// Coverage on a quote or, with VehicleId set, on one vehicle.
    /// </summary>
    public interface ICoverage
    {
        int CoverageId { get; set; }
        int QuoteId { get; set; }
        int VehicleId { get; set; }
        int CoverageCodeId { get; set; }
        int CoverageLimitId { get; set; }
        int CoverageReference { get; set; }
        string CoverageOptions { get; set; }
        decimal Premium { get; set; }
        string Calculation { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        int CoverageScopeId { get; set; }
        /// <summary>
        /// Nothing here ties PremiumChange and InitialPremium to Premium; implementers must keep
        /// them consistent.
        /// </summary>
        decimal PremiumChange { get; set; }
        decimal InitialPremium { get; set; }
    }
}
