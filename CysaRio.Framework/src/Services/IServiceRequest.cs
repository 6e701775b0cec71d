/*
 * Request input as a dynamic object whose members bind at run time.
 */
namespace CysaRio.Framework.Services
{
    public interface IServiceRequest
    {
        dynamic Data { get; set; }
    }
}
