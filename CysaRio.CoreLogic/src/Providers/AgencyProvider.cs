/*
 * Maps agency, office and producer operations onto stored procedures in the Portal schema. Each
 * method builds a command with NewSproc, binds its arguments by name with explicit SqlDbTypes, and
 * runs it in one of three ways: inserts use ExecuteScalar<int> and return that int, updates use
 * ExecuteNonQuery and return nothing, and selects use FillTable and return a DataTable. Inserts
 * and updates bind every argument unconditionally. Selects bind only the filters that carry a
 * value, so the procedure decides how an absent filter behaves. The only state set here is the
 * ConnectionString given to the constructor, and each command is disposed by its using block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CysaRio.Framework.Providers;

namespace CysaRio.CoreLogic.Providers
{
    public class AgencyProvider : SimpleAccess, IAgencyProvider
    {
        /// <summary>
        /// Only records the connection string. No connection is opened here;
        /// SimpleAccess.NewConnection reads this value later when a command is built without one.
        /// </summary>
        public AgencyProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Binds all eighteen arguments to Portal.InsertAgency and returns the procedure's scalar
        /// result converted to int. No argument is checked here, so null strings and zero or
        /// negative ids go straight to AddParameter as given.
        /// </summary>
        public int InsertAgency(string displayName, string uuid, string agencyCode, string regionCode, int agencyStatusId, int businessTypeId, string licenseNumber, string taxId, DateTime? eAndOExpirationDate,
            string preferredRater, string trustAccountNumber, string trustRoutingNumber, string commissionAccountNumber, string commissionRoutingNumber, DateTimeOffset? dateAppointed, bool IVANSAppointed, bool isDeleted, bool isEnabled)
        {
            // The using block disposes the command when the method returns, including when the
            // execute call throws.
            using (var cmd = NewSproc("Portal.InsertAgency"))
            {
                AddParameter(cmd, "@DisplayName", SqlDbType.VarChar, displayName);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@AgencyCode", SqlDbType.VarChar, agencyCode);
                AddParameter(cmd, "@RegionCode", SqlDbType.VarChar, regionCode);
                AddParameter(cmd, "@AgencyStatusId", SqlDbType.Int, agencyStatusId);
                AddParameter(cmd, "@BusinessTypeId", SqlDbType.Int, businessTypeId);
                AddParameter(cmd, "@LicenseNumber", SqlDbType.VarChar, licenseNumber);
                AddParameter(cmd, "@TaxId", SqlDbType.VarChar, taxId);
                // A null date is sent as DBNull.
                AddParameter(cmd, "@EandOExpirationDate", SqlDbType.DateTime, eAndOExpirationDate);
                AddParameter(cmd, "@PreferredRater", SqlDbType.VarChar, preferredRater);
                AddParameter(cmd, "@TrustAccountNumber", SqlDbType.VarChar, trustAccountNumber);
                AddParameter(cmd, "@TrustRoutingNumber", SqlDbType.VarChar, trustRoutingNumber);
                AddParameter(cmd, "@CommissionAccountNumber", SqlDbType.VarChar, commissionAccountNumber);
                AddParameter(cmd, "@CommissionRoutingNumber", SqlDbType.VarChar, commissionRoutingNumber);
                // The appointment date is bound as DateTimeOffset and keeps its offset, while the
                // E&O expiration date above is bound as a plain DateTime. The two dates therefore
                // reach the database with different types.
                AddParameter(cmd, "@DateAppointed", SqlDbType.DateTimeOffset, dateAppointed);
                // The three bool flags are bound as Bit.
                AddParameter(cmd, "@IVANSAppointed", SqlDbType.Bit, IVANSAppointed);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsEnabled", SqlDbType.Bit, isEnabled);
                return ExecuteScalar<int>(cmd);
            }
        }

        public void UpdateAgency(int agencyId, string displayName, string uuid, string agencyCode, string regionCode, int agencyStatusId, int businessTypeId, string licenseNumber, string taxId, DateTime? eAndOExpirationDate,
            string preferredRater, string trustAccountNumber, string trustRoutingNumber, string commissionAccountNumber, string commissionRoutingNumber, DateTimeOffset? dateAppointed, bool IVANSAppointed, bool isDeleted, bool isEnabled)
        {
            using (var cmd = NewSproc("Portal.UpdateAgency"))
            {
                AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                AddParameter(cmd, "@DisplayName", SqlDbType.VarChar, displayName);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@AgencyCode", SqlDbType.VarChar, agencyCode);
                AddParameter(cmd, "@RegionCode", SqlDbType.VarChar, regionCode);
                AddParameter(cmd, "@AgencyStatusId", SqlDbType.Int, agencyStatusId);
                AddParameter(cmd, "@BusinessTypeId", SqlDbType.Int, businessTypeId);
                AddParameter(cmd, "@LicenseNumber", SqlDbType.VarChar, licenseNumber);
                AddParameter(cmd, "@TaxId", SqlDbType.VarChar, taxId);
                // Bound the same way as in InsertAgency, so a null expiration date takes the same
                // path here.
                AddParameter(cmd, "@EandOExpirationDate", SqlDbType.DateTime, eAndOExpirationDate);
                AddParameter(cmd, "@PreferredRater", SqlDbType.VarChar, preferredRater);
                AddParameter(cmd, "@TrustAccountNumber", SqlDbType.VarChar, trustAccountNumber);
                AddParameter(cmd, "@TrustRoutingNumber", SqlDbType.VarChar, trustRoutingNumber);
                AddParameter(cmd, "@CommissionAccountNumber", SqlDbType.VarChar, commissionAccountNumber);
                AddParameter(cmd, "@CommissionRoutingNumber", SqlDbType.VarChar, commissionRoutingNumber);
                AddParameter(cmd, "@DateAppointed", SqlDbType.DateTimeOffset, dateAppointed);
                AddParameter(cmd, "@IVANSAppointed", SqlDbType.Bit, IVANSAppointed);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsEnabled", SqlDbType.Bit, isEnabled);
                ExecuteNonQuery(cmd);
            }
        }

        public DataTable SelectAgency(int agencyId, string agencyCode)
        {
            using (var cmd = NewSproc("Portal.SelectAgencybyAgencyId"))
            {
                if(agencyId > 0)
                    AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                if (!string.IsNullOrEmpty(agencyCode))
                    AddParameter(cmd, "@AgencyCode", SqlDbType.VarChar, agencyCode);

                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Binds twenty arguments to Portal.InsertAgencyOffice and returns its scalar int. The
        /// office address and the mailing address are separate parameter groups; nothing is copied
        /// from one to the other here, so a caller wanting both to match must pass both. Status is
        /// sent as text here, whereas an agency's status is sent as an int id.
        /// </summary>
        public int InsertAgencyOffice(int agencyId, string officeName, string officeCode, string primaryContact, string primaryContactEmail, string status, string officeAddress1, string officeAddress2, string officeCity, string officeState, string officeZipCode, string officePhone, string officeFax, 
            string mailingAddress1, string mailingAddress2, string mailingCity, string mailingState, string mailingZipCode, bool isDeleted, bool isEnabled)
        {
            using (var cmd = NewSproc("Portal.InsertAgencyOffice"))
            {
                AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                AddParameter(cmd, "@OfficeName", SqlDbType.VarChar, officeName);
                AddParameter(cmd, "@OfficeCode", SqlDbType.VarChar, officeCode);
                AddParameter(cmd, "@PrimaryContact", SqlDbType.VarChar, primaryContact);
                AddParameter(cmd, "@PrimaryContactEmail", SqlDbType.VarChar, primaryContactEmail);
                AddParameter(cmd, "@Status", SqlDbType.VarChar, status);
                AddParameter(cmd, "@OfficeAddress1", SqlDbType.VarChar, officeAddress1);
                AddParameter(cmd, "@OfficeAddress2", SqlDbType.VarChar, officeAddress2);
                AddParameter(cmd, "@OfficeCity", SqlDbType.VarChar, officeCity);
                AddParameter(cmd, "@OfficeState", SqlDbType.VarChar, officeState);
                AddParameter(cmd, "@OfficeZipCode", SqlDbType.VarChar, officeZipCode);
                AddParameter(cmd, "@OfficePhone", SqlDbType.VarChar, officePhone);
                AddParameter(cmd, "@OfficeFax", SqlDbType.VarChar, officeFax);
                AddParameter(cmd, "@MailingAddress1", SqlDbType.VarChar, mailingAddress1);
                AddParameter(cmd, "@MailingAddress2", SqlDbType.VarChar, mailingAddress2);
                AddParameter(cmd, "@MailingCity", SqlDbType.VarChar, mailingCity);
                AddParameter(cmd, "@MailingState", SqlDbType.VarChar, mailingState);
                AddParameter(cmd, "@MailingZipCode", SqlDbType.VarChar, mailingZipCode);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsEnabled", SqlDbType.Bit, isEnabled);
                return ExecuteScalar<int>(cmd);
            }
        }

        public void UpdateAgencyOffice(int officeId, int agencyId, string officeName, string officeCode, string primaryContact, string primaryContactEmail, string status, string officeAddress1, string officeAddress2, string officeCity, string officeState, string officeZipCode, string officePhone, string officeFax,
            string mailingAddress1, string mailingAddress2, string mailingCity, string mailingState, string mailingZipCode, bool isDeleted, bool isEnabled)
        {
            using (var cmd = NewSproc("Portal.UpdateAgencyOffice"))
            {
                AddParameter(cmd, "@OfficeId", SqlDbType.Int, officeId);
                AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                AddParameter(cmd, "@OfficeName", SqlDbType.VarChar, officeName);
                AddParameter(cmd, "@OfficeCode", SqlDbType.VarChar, officeCode);
                AddParameter(cmd, "@PrimaryContact", SqlDbType.VarChar, primaryContact);
                AddParameter(cmd, "@PrimaryContactEmail", SqlDbType.VarChar, primaryContactEmail);
                AddParameter(cmd, "@Status", SqlDbType.VarChar, status);
                AddParameter(cmd, "@OfficeAddress1", SqlDbType.VarChar, officeAddress1);
                AddParameter(cmd, "@OfficeAddress2", SqlDbType.VarChar, officeAddress2);
                AddParameter(cmd, "@OfficeCity", SqlDbType.VarChar, officeCity);
                AddParameter(cmd, "@OfficeState", SqlDbType.VarChar, officeState);
                AddParameter(cmd, "@OfficeZipCode", SqlDbType.VarChar, officeZipCode);
                AddParameter(cmd, "@OfficePhone", SqlDbType.VarChar, officePhone);
                AddParameter(cmd, "@OfficeFax", SqlDbType.VarChar, officeFax);
                AddParameter(cmd, "@MailingAddress1", SqlDbType.VarChar, mailingAddress1);
                AddParameter(cmd, "@MailingAddress2", SqlDbType.VarChar, mailingAddress2);
                AddParameter(cmd, "@MailingCity", SqlDbType.VarChar, mailingCity);
                AddParameter(cmd, "@MailingState", SqlDbType.VarChar, mailingState);
                AddParameter(cmd, "@MailingZipCode", SqlDbType.VarChar, mailingZipCode);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsEnabled", SqlDbType.Bit, isEnabled);
                ExecuteNonQuery(cmd);
            }
        }


        public DataTable SelectAgencyOffice(int officeId, string officeCode, int? agencyId)
        {
            using (var cmd = NewSproc("Portal.SelectAgencyOfficeByOfficeId"))
            {
                if(officeId > 0)
                    AddParameter(cmd, "@OfficeId", SqlDbType.Int, officeId);
                if (!string.IsNullOrEmpty(officeCode))
                    AddParameter(cmd, "OfficeCode", SqlDbType.VarChar,officeCode);
                // For a nullable int, agencyId > 0 is a lifted comparison that is false when
                // agencyId is null. Null and non-positive values therefore both leave @AgencyId
                // unbound.
                if (agencyId > 0 && agencyId != null)
                    AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId); 
                return FillTable(cmd);
            }
        }

        public DataTable SelectAgencyOfficesByAgencyId(int agencyId)
        {
            using (var cmd = NewSproc("Portal.SelectAgencyOfficesByAgencyId"))
            {
                if (agencyId > 0)
                    AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                return FillTable(cmd);
            }
        }


        /// <summary>
        /// Binds twelve arguments, including login and password as VarChar, and returns the
        /// procedure's scalar int. Unlike the agency and office methods, isEnabled comes before
        /// isDeleted in this signature. Binding is by name, so the procedure is unaffected by the
        /// order, but positional callers must watch it.
        /// </summary>
        public int InsertProducer(int agencyId, int officeId, int authorityProfileId, string producerCode, string cellPhone, string officePhone, string email, bool isEnabled, bool isDeleted, bool isDefaultProducer, string login, string password)
        {
            using (var cmd = NewSproc("Portal.InsertProducer"))
            {
                AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                AddParameter(cmd, "@OfficeId", SqlDbType.Int, officeId);
                AddParameter(cmd, "@AuthorityProfileId", SqlDbType.Int, authorityProfileId);
                AddParameter(cmd, "@ProducerCode", SqlDbType.VarChar, producerCode);
                AddParameter(cmd, "@CellPhone", SqlDbType.VarChar, cellPhone);
                AddParameter(cmd, "@OfficePhone", SqlDbType.VarChar, officePhone);
                AddParameter(cmd, "@Email", SqlDbType.VarChar, email);
                AddParameter(cmd, "@IsEnabled", SqlDbType.Bit, isEnabled);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsDefaultProducer", SqlDbType.Bit, isDefaultProducer);
                AddParameter(cmd, "@Login", SqlDbType.VarChar, login);
                AddParameter(cmd, "@Password", SqlDbType.VarChar, password);
                return ExecuteScalar<int>(cmd);
            }
        }

        public void UpdateProducer(int producerId, int agencyId, int officeId, int authorityProfileId, string producerCode, string cellPhone, string officePhone, string email, bool isEnabled, bool isDeleted, bool isDefaultProducer, string login, string password)
        {
            using (var cmd = NewSproc("Portal.UpdateProducer"))
            {
                AddParameter(cmd, "@ProducerId", SqlDbType.Int, producerId); 
                AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                AddParameter(cmd, "@OfficeId", SqlDbType.Int, officeId);
                AddParameter(cmd, "@AuthorityProfileId", SqlDbType.Int, authorityProfileId);
                AddParameter(cmd, "@ProducerCode", SqlDbType.VarChar, producerCode);
                AddParameter(cmd, "@CellPhone", SqlDbType.VarChar, cellPhone);
                AddParameter(cmd, "@OfficePhone", SqlDbType.VarChar, officePhone);
                AddParameter(cmd, "@Email", SqlDbType.VarChar, email);
                AddParameter(cmd, "@IsEnabled", SqlDbType.Bit, isEnabled);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsDefaultProducer", SqlDbType.Bit, isDefaultProducer);
                AddParameter(cmd, "@Login", SqlDbType.VarChar, login);
                AddParameter(cmd, "@Password", SqlDbType.VarChar, password);
                ExecuteNonQuery(cmd);
            }
        }

        public DataTable SelectProducer(int producerId, string producerCode, int? officeId, int? agencyId)
        {
            using (var cmd = NewSproc("Portal.SelectProducerByProducerId"))
            {
                if (producerId > 0)
                    AddParameter(cmd, "@ProducerId", SqlDbType.Int, producerId); 
                if (!string.IsNullOrEmpty(producerCode))
                    AddParameter(cmd, "@ProducerCode", SqlDbType.VarChar, producerCode);
                if (officeId > 0 && officeId != null)
                    AddParameter(cmd, "@OfficeId", SqlDbType.Int, officeId);
                if (agencyId > 0 && agencyId != null)
                    AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId); 
                return FillTable(cmd);
            }
        }

        public DataTable SelectProducersByAgencyId(int agencyId)
        {
            using (var cmd = NewSproc("Portal.SelectProducersByAgencyId"))
            {
                if (agencyId > 0)
                    AddParameter(cmd, "@agencyId", SqlDbType.Int, agencyId);
                return FillTable(cmd);
            }
        }

        public DataTable SelectProducersByOfficeId(int agencyOfficeId)
        {
            using (var cmd = NewSproc("Portal.SelectProducersByOfficeId"))
            {
                if (agencyOfficeId > 0)
                    AddParameter(cmd, "@agencyOfficeId", SqlDbType.Int, agencyOfficeId);
                return FillTable(cmd);
            }
        }

    }
}
