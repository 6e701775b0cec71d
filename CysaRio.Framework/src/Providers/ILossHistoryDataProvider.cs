/*
 * Takes a request string and returns the query's response as a string.
 */
namespace CysaRio.Framework.Providers
{
    public interface ILossHistoryDataProvider
    {
        string RunQuery(string request);
    }
}
