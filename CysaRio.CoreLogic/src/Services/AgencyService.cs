/*
 * Exposes agency, agency office and producer operations as request/response calls. Each method
 * reads named members from request.Data, passes them to the IAgencyPersistence obtained from the
 * service locator, and wraps the result in a new ServiceResponse under a member named after the
 * entity. Success is set to true unconditionally, so any exception from a member lookup, the
 * persistence call or a cast reaches the caller instead of becoming a failed response.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Services;
using System.Collections.Generic;

namespace CysaRio.CoreLogic.Services
{
    public class AgencyService : IAgencyService
    {

        private static IServiceLocator Locator = ServiceLocator.Instance();

        /// <summary>
        /// Resolved once per instance when the field initializer runs, so an IAgencyPersistence
        /// must already be registered with the locator before any AgencyService is constructed.
        /// </summary>
        private readonly IAgencyPersistence persistence = ServiceLocator.Instance().GetService<IAgencyPersistence>();

        #region Agency

        public virtual IServiceResponse SaveAgency(IServiceRequest request)
        {
            // request.Data is bound at run time, so member names must match the payload's exact
            // casing; a missing member throws at this line.
            IAgency Agency = request.Data.Agency;
            // The response returns the same reference that was handed to persistence, so any
            // change SaveAgency makes to that object is visible to the caller.
            persistence.SaveAgency(Agency);
            IServiceResponse response = new ServiceResponse();
            response.Data.Agency = Agency;
            response.Success = true;

            return response;
        }

        public virtual IServiceResponse SelectAgency(IServiceRequest request)
        {                                                                  
            // Both the id and the code are passed through, and persistence decides how they
            // combine. A null result passes the cast and is returned with Success still true.
            IAgency Agency = (IAgency)persistence.SelectAgency(request.Data.agencyId, request.Data.agencyCode);
            IServiceResponse response = new ServiceResponse();
            response.Data.Agency = Agency;
            response.Success = true;

            return response;
        }
        #endregion


        #region AgencyOffice

        public virtual IServiceResponse SaveAgencyOffice(IServiceRequest request)
        {
            IAgencyOffice AgencyOffice = request.Data.AgencyOffice;
            persistence.SaveAgencyOffice(AgencyOffice);
            IServiceResponse response = new ServiceResponse();
            response.Data.AgencyOffice = AgencyOffice;
            response.Success = true;

            return response;
        }

        public virtual IServiceResponse SelectAgencyOffice(IServiceRequest request)
        {
            // Uses the agency id as a third key alongside the office id and code; a null result is
            // still reported as success.
            IAgencyOffice AgencyOffice = (IAgencyOffice)persistence.SelectAgencyOffice(request.Data.agencyOfficeId, request.Data.agencyOfficeCode, request.Data.agencyId);
            IServiceResponse response = new ServiceResponse();
            response.Data.AgencyOffice = AgencyOffice;
            response.Success = true;

            return response;
        }


        #endregion


        #region SelectAgencyOfficesByAgencyId

        public virtual IServiceResponse SelectAgencyOfficesByAgencyId(IServiceRequest request)
        {
            // The key is read from the exact member name agentid. The cast succeeds only if
            // persistence returns an actual List<IAgencyOffice>. The list goes under the singular
            // AgencyOffice member, the same one SelectAgencyOffice fills with a single office.
            List<IAgencyOffice> offices = (List<IAgencyOffice>)persistence.SelectAgencyOfficesByAgencyId(request.Data.agentid);
            IServiceResponse response = new ServiceResponse();
            response.Data.AgencyOffice = offices;
            response.Success = true;

            return response;
        }

        #endregion




        #region Producer


        public virtual IServiceResponse SaveProducer(IServiceRequest request)
        {
            IProducer Producer = request.Data.Producer;
            persistence.SaveProducer(Producer);
            IServiceResponse response = new ServiceResponse();
            response.Data.Producer = Producer;
            response.Success = true;

            return response;
        }


        public virtual IServiceResponse SelectProducer(IServiceRequest request)
        {    
            // Passes four keys: producer id and code, agency id and office id.
            IProducer Producer = (IProducer)persistence.SelectProducer(request.Data.producerId, request.Data.producerCode,
                 request.Data.agencyId, request.Data.officeId);

            IServiceResponse response = new ServiceResponse();
            response.Data.Producer = Producer;
            response.Success = true;

            return response;
        }




        #endregion


        #region SelectProducersByAgencyId

        public virtual IServiceResponse SelectProducersByAgencyId(IServiceRequest request)
        {
            // Reads the all-lower-case agencyid member, unlike the agencyId read by SelectAgency
            // and SelectProducer. The cast requires a List<IProducer> instance.
            List<IProducer> producers = (List<IProducer>)persistence.SelectProducersByAgencyId(request.Data.agencyid);
            IServiceResponse response = new ServiceResponse();
            response.Data.Producer = producers;
            response.Success = true;

            return response;
        }

        #endregion


        #region SelectProducersByOfficeId

        public virtual IServiceResponse SelectProducersByOfficeId(IServiceRequest request)
        {
            // Reads officeid, whereas SelectProducer reads officeId.
            List<IProducer> producers = (List<IProducer>)persistence.SelectProducersByOfficeId(request.Data.officeid);
            IServiceResponse response = new ServiceResponse();
            response.Data.Producer = producers;
            response.Success = true;

            return response;
        }

        #endregion
    }

}
