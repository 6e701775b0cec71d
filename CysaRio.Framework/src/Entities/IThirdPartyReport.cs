/*
 * Records a report ordered for a quote, with the order date, history, source, status and type ids,
 * and a soft-delete flag.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IThirdPartyReport
    {
        int ThirdPartyReportId { get; set; }
        DateTime DateOrdered { get; set; }
        int QuoteId { get; set; }
        int HistoryId { get; set; }
        int SourceId { get; set; }
        int ReportStatusId { get; set; }
        bool IsDeleted { get; set; }
        int ReportTypeId { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
