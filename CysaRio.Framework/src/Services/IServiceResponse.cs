/*
 * A service's dynamic result data plus a flag for whether it succeeded.
 */
namespace CysaRio.Framework.Services
{
    public interface IServiceResponse
    {
        dynamic Data { get; set; }

        bool Success { get; set; }
    }
}
