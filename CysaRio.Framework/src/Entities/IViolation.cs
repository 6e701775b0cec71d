/*
 * Records a driver violation: list id and code, source, incident and conviction dates, DMV and
 * other points, severity, fault details and a soft-delete flag.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IViolation
    {
        int ViolationId { get; set; }
        int ViolationListId { get; set; }
        string Code { get; set; }
        int DriverId { get; set; }
        int SourceId { get; set; }
        DateTime IncidentDate { get; set; }
        DateTime? ConvictionDate { get; set; }
        /// <summary>
        /// DMVPoints and Points are separate ints, and nothing here derives one from the other.
        /// </summary>
        int DMVPoints { get; set; }
        int SeverityId { get; set; }
        bool CausedBI { get; set; }
        bool FaultChallenged { get; set; }
        bool CanChallenge { get; set; }
        bool IsDeleted { get; set; }
        string Uuid { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        int PercentAtFault { get; set; }
        int Points { get; set; }
    }
}
