/*
 * Stores report data as a string for a quote and report type, returning an int.
 * SelectReportHistory takes a reportHistoryId and returns a string.
 */
namespace CysaRio.Framework.Persistence
{
    public interface IReportHistoryPersistence
    {
        int InsertReportHistory(int quoteId, string reportData, int reportTypeId);

        string SelectReportHistory(int reportHistoryId);
    }
}
