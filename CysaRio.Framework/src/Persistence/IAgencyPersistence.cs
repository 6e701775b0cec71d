/*
 * Declares storage of agencies, their offices and their producers as entity objects. Each of the
 * three kinds has Save, Insert, Update and Select members, where Insert returns an int and Save
 * and Update return nothing. Offices and producers can also be listed by a parent agency or office
 * id.
 */
using CysaRio.Framework.Entities;
using System.Collections.Generic;

namespace CysaRio.Framework.Persistence
{
    public interface IAgencyPersistence
    {
        void SaveAgency(IAgency agency);

        int InsertAgency(IAgency agency);

        void UpdateAgency(IAgency agency);

        IAgency SelectAgency(int agencyId, string agencyCode);

        void SaveAgencyOffice(IAgencyOffice office);

        int InsertAgencyOffice(IAgencyOffice office);

        void UpdateAgencyOffice(IAgencyOffice office);

        IAgencyOffice SelectAgencyOffice(int agencyOfficeId, string agencyOfficeCode, int? agencyId);

        List<IAgencyOffice> SelectAgencyOfficesByAgencyId(int agencyId);

        void SaveProducer(IProducer producer);

        int InsertProducer(IProducer producer);

        void UpdateProducer(IProducer producer);

        /// <summary>
        /// agencyId comes before officeId here, while IAgencyProvider.SelectProducer takes them in
        /// the other order.
        /// </summary>
        IProducer SelectProducer(int producerId, string producerCode, int? agencyId, int? officeId);

        List<IProducer> SelectProducersByAgencyId(int agencyId);

        List<IProducer> SelectProducersByOfficeId(int agencyOfficeId);
    }
}
