/*
 * Signature lookup and insertion, both through dynamic request and response data.
 */
namespace CysaRio.Framework.Services
{
    public interface IESignatureService
    {
        IServiceResponse GetSignatures(IServiceRequest request);

        IServiceResponse InsertESignature(IServiceRequest request);
    }
}
