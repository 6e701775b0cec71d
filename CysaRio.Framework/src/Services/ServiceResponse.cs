/*
 * Data starts as an empty ExpandoObject, and Success stays false until set.
 */
using System.Dynamic;

namespace CysaRio.Framework.Services
{
    public class ServiceResponse : IServiceResponse
    {
        public dynamic Data { get; set; } = new ExpandoObject();

        public bool Success { get; set; }
    }
}
