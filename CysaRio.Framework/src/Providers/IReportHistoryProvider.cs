namespace CysaRio.Framework.Providers
{
    /// <summary>
    /// Raw storage for report history.
    /// </summary>
    public interface IReportHistoryProvider
    {
        int InsertReportHistory(int quoteId, int reportTypeId, string reportData);

        string SelectReportData(int reportHistoryId);
    }
}
