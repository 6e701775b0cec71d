/*
 * Holds one loss history report: the subject driver and address, receipt date, status and raw
 * result text. It has three ILossReportItem lists, for claims, related claims and vehicle claims,
 * plus a list of additional drivers.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    public interface ILossHistory
    {
        IDriver ReportSubject { get; set; }
        IAddressable ReportSubjectAddress { get; set; }
        DateTime ReceiptDate { get; set; }
        string ReportStatus { get; set; }
        List<ILossReportItem> Claims { get; set; }
        List<ILossReportItem> RelatedClaims { get; set; }
        List<ILossReportItem> VehicleClaims { get; set; }
        List<IDriver> AdditionalDrivers { get; set; }
        string CompleteResult { get; set; }
        int LossHistoryId { get; set; }
    }
}
