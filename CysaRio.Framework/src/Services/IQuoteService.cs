/*
 * Quote operations to begin, return, save and search, each taking and giving dynamic Data instead
 * of typed arguments.
 */
namespace CysaRio.Framework.Services
{
    public interface IQuoteService
    {
        IServiceResponse BeginQuote(IServiceRequest request);

        IServiceResponse ReturnQuote(IServiceRequest request);

        IServiceResponse SaveQuote(IServiceRequest request);

        IServiceResponse SearchQuotes(IServiceRequest request);
    }
}
