/*
 * Data starts as an empty ExpandoObject, so callers can add members freely.
 */
using System.Dynamic;

namespace CysaRio.Framework.Services
{
    public class ServiceRequest : IServiceRequest
    {
        public dynamic Data { get; set; } = new ExpandoObject();
    }
}
