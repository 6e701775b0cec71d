/*
 * Agency, office and producer save and select operations; each reads its input from the request's
 * dynamic Data and answers with Data and a Success flag, so member names are checked only at run
 * time.
 */
namespace CysaRio.Framework.Services
{
    public interface IAgencyService
    {
        IServiceResponse SaveAgency(IServiceRequest request);

        IServiceResponse SelectAgency(IServiceRequest request);

        IServiceResponse SaveAgencyOffice(IServiceRequest request);

        IServiceResponse SelectAgencyOffice(IServiceRequest request);

        IServiceResponse SelectAgencyOfficesByAgencyId(IServiceRequest request);

        IServiceResponse SaveProducer(IServiceRequest request);

        IServiceResponse SelectProducer(IServiceRequest request);

        IServiceResponse SelectProducersByAgencyId(IServiceRequest request);

        IServiceResponse SelectProducersByOfficeId(IServiceRequest request);
    }
}
