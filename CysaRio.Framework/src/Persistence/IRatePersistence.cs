/*
 * Takes a quote and returns an IQuote, so rating goes quote in and quote out.
 */
using CysaRio.Framework.Entities;

namespace CysaRio.Framework.Persistence
{
    public interface IRatePersistence
    {
        IQuote GetRate(IQuote quote);
    }
}
