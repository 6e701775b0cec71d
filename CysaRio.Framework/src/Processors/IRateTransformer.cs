/*
 * Takes one IQuote and returns an IQuote, the same shape in and out.
 */
using CysaRio.Framework.Entities;

namespace CysaRio.Framework.Processors
{
    public interface IRateTransformer
    {
        IQuote Transform(IQuote quote);
    }
}
