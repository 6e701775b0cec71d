/*
 * Stores one report's data as a string under a report key and date, linked to a quote through
 * QuoteId.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IReportHistory
    {
        int ReportHistoryId { get; set; }
        string ReportKey { get; set; }
        DateTime ReportDate { get; set; }
        int QuoteId { get; set; }
        string ReportData { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
