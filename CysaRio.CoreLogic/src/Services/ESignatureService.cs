/*
 * Reads and stores e-signatures via a persistence service, returning each result in a fresh
 * locator-supplied response marked successful.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Services;
using System.Collections.Generic;

namespace CysaRio.CoreLogic.Services
{
    public class ESignatureService : IESignatureService
    {
        private static readonly IServiceLocator Locator = ServiceLocator.Instance();
        /// <summary>
        /// Resolved once per instance at construction, after the static locator, so this service
        /// must already be registered when the class is created.
        /// </summary>
        private readonly IESignaturePersistence persistence = Locator.GetService<IESignaturePersistence>();

        public IServiceResponse GetSignatures(IServiceRequest request)
        {
            List<IESignature> signatures = persistence.GetSignatures(request.Data.QuoteId);
            var response = Locator.GetService<IServiceResponse>();
            response.Data.ESignatures = signatures;
            response.Success = true;
            return response;
        }

        public IServiceResponse InsertESignature(IServiceRequest request)
        {
            // The id the store returns goes back unchanged as ESignatureId.
            int signatureId = persistence.InsertESignature(request.Data.ESignature);
            var response = Locator.GetService<IServiceResponse>();
            response.Data.ESignatureId = signatureId;
            response.Success = true;
            return response;
        }
    }
}
