/*
 * Declares row-level data access for agencies, offices and producers. Fields are passed as flat
 * parameters and reads come back as DataTable, in parallel with the entity-based
 * IAgencyPersistence. Insert members return an int. Each Update member takes the record's id
 * first, followed by the same fields as its insert. Nullable types mark optional dates:
 * eAndOExpirationDate as DateTime? and dateAppointed as DateTimeOffset?.
 */
using System;
using System.Data;

namespace CysaRio.Framework.Providers
{
    public interface IAgencyProvider
    {
        int InsertAgency(string displayName, string uuid, string agencyCode, string regionCode, Int32 agencyStatusId, Int32 businessTypeId, string licenseNumber, string taxId, DateTime? eAndOExpirationDate, string preferredRater, string trustAccountNumber, string trustRoutingNumber, string commissionAccountNumber, string commissionRoutingNumber, DateTimeOffset? dateAppointed, bool IVANSAppointed, bool isDeleted, bool isEnabled);

        /// <summary>
        /// Office and mailing addresses are passed as two separate field sets. The office takes
        /// status as a string, while the agency takes agencyStatusId as an int.
        /// </summary>
        int InsertAgencyOffice(int agencyId, string officeName, string officeCode, string primaryContact, string primaryContactEmail, string status, string officeAddress1, string officeAddress2, string officeCity, string officeState, string officeZipCode, string officePhone, string officeFax, string mailingAddress1, string mailingAddress2, string mailingCity, string mailingState, string mailingZipCode, bool isDeleted, bool isEnabled);

        /// <summary>
        /// Producer members take isEnabled before isDeleted, the reverse of the agency and office
        /// members. Both are bool, so a swapped pair still compiles.
        /// </summary>
        int InsertProducer(int agencyId, int officeId, int authorityProfileId, string producerCode, string cellPhone, string officePhone, string email,  bool isEnabled, bool isDeleted, bool isDefaultProducer, string login, string password);

        DataTable SelectAgency(int agencyId, string agencyCode);

        DataTable SelectAgencyOffice(int officeId, string officeCode, int? agencyId);

        DataTable SelectAgencyOfficesByAgencyId(int agencyId);

        /// <summary>
        /// Takes officeId before agencyId, the reverse of IAgencyPersistence.SelectProducer. Both
        /// are int?, so a swapped pair still compiles.
        /// </summary>
        DataTable SelectProducer(int producerId, string producerCode, int? officeId, int? agencyId);

        void UpdateAgency(int agencyId, string displayName, string uuid, string agencyCode, string regionCode, Int32 agencyStatusId, Int32 businessTypeId, string licenseNumber, string taxId, DateTime? eAndOExpirationDate, string preferredRater, string trustAccountNumber, string trustRoutingNumber, string commissionAccountNumber, string commissionRoutingNumber, DateTimeOffset? dateAppointed, bool IVANSAppointed, bool isDeleted, bool isEnabled);

        void UpdateAgencyOffice(int officeId, int agencyId, string officeName, string officeCode, string primaryContact, string primaryContactEmail, string status, string officeAddress1, string officeAddress2, string officeCity, string officeState, string officeZipCode, string officePhone, string officeFax, string mailingAddress1, string mailingAddress2, string mailingCity, string mailingState, string mailingZipCode, bool isDeleted, bool isEnabled);

        void UpdateProducer(int producerId, int agencyId, int officeId, int authorityProfileId, string producerCode, string cellPhone, string officePhone, string email, bool isEnabled, bool isDeleted, bool isDefaultProducer, string login, string password);

        DataTable SelectProducersByAgencyId(int agencyId);

        DataTable SelectProducersByOfficeId(int agencyOfficeId);
    }
}
