/*
 * Has a single member, which returns a session id as a string.
 */
namespace CysaRio.Framework.Providers
{
    public interface IPaymentProcessorProvider
    {
        string GetSessionId();
    }
}
