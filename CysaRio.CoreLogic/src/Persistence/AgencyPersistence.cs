/*
 * Maps agency, office and producer records between the IAgencyProvider data layer and entity
 * objects created through the service locator. Reads call a provider Select method, which returns
 * a DataTable, and then a Build method, which copies each present, non-null column onto a fresh
 * entity. Writes go through Save, which calls Insert when the entity's id is 0 and Update
 * otherwise; Insert writes the provider's new id back onto the entity. Producer passwords are the
 * one field that is transformed: encrypted on insert and update, decrypted when a row is built,
 * both with the key read from the Quote.Ekey setting.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;
using System;
using System.Collections.Generic;
using System.Data;
using CysaRio.Helpers;
using CysaRio.Helpers.Encryption;

namespace CysaRio.CoreLogic.Persistence
{
    public class AgencyPersistence : AbstractPersistence, IAgencyPersistence
    {
        /// <summary>
        /// Resolved once when the instance is constructed; used to create entities in the Build
        /// methods and to resolve the provider in Layer.
        /// </summary>
        public readonly IServiceLocator Locator = ServiceLocator.Instance();
        /// <summary>
        /// Backing field for Layer; stays null until Layer is first read.
        /// </summary>
        protected IAgencyProvider _layer = null;

        /// <summary>
        /// Front end cache key, unique to the persistence & class
        /// </summary>
        public override string CacheKey
        {
            get { return "943DF69F-D1CA-4C9C-A1A6-974473FA37B9"; }
        }

        /// <summary>
        /// Configure the cache time for methods in the persistence
        /// </summary>
        public override int Minutes
        {
            get { return 15; }
        }

        /// <summary>
        /// Layer Object
        /// </summary>
        public virtual IAgencyProvider Layer
        {
            get
            {
                // The provider is looked up on first use and the same instance is returned
                // afterwards. Because Layer is virtual, a subclass can supply a different provider
                // without touching _layer.
                if (_layer == null)
                {
                    _layer = Locator.GetService<IAgencyProvider>();
                }
                return _layer;
            }
        }

        /// <summary>
        /// Decrypts a value stored in the database
        /// </summary>
        protected string Decrypt(string input)
        {
            // A null or empty stored value becomes an empty string without reading the key, so
            // rows with an empty password do not need the Quote.Ekey setting.
            if (String.IsNullOrEmpty(input)) return String.Empty;

            return DbEncryption.Decrypt(input, EncryptionKey());
        }

        /// <summary>
        /// Encrypts a value for storage in the database
        /// </summary>
        protected string Encrypt(string input)
        {
            // Follows the same empty rule as Decrypt: null or empty becomes an empty string with
            // no key lookup, so a producer with no password reaches the provider as an empty
            // string rather than null.
            return String.IsNullOrEmpty(input) ? String.Empty : DbEncryption.Encrypt(input, EncryptionKey());
        }

        protected string EncryptionKey()
        {
            // The setting is looked up on every call, so each Encrypt or Decrypt of a non-empty
            // value repeats the lookup. This uses ServiceLocator.Instance() directly rather than
            // the Locator field.
            ISettingPersistence pers = ServiceLocator.Instance().GetService<ISettingPersistence>();
            // A missing or empty "Quote.Ekey" setting stops the call: there is no built-in key.
            // Values must be decrypted with whichever key encrypted them.
            string key = pers.GetSetting<string>("Quote.Ekey");
            if (String.IsNullOrEmpty(key))
                throw new PersistenceException("The Quote.Ekey setting is missing");

            return key;
        }

        /// <summary>
        /// Starts from a new entity from the locator and copies only columns that exist in the row
        /// and are not null. Any other property keeps the value the new entity already holds, so
        /// the same method serves queries that return only some of the columns.
        /// </summary>
        protected virtual IAgency BuildAgency(DataRow row)
        {
            dynamic r = row.AsDynamic();
            IAgency item = Locator.GetService<IAgency>();

            if (!row.IsNullOrMissing("AgencyId")) item.AgencyId = (int)r.AgencyId;
            if (!row.IsNullOrMissing("Uuid")) item.Uuid = (string)r.Uuid;
            if (!row.IsNullOrMissing("DisplayName")) item.DisplayName = (string)r.DisplayName;
            if (!row.IsNullOrMissing("AgencyCode")) item.AgencyCode = (string)r.AgencyCode;
            if (!row.IsNullOrMissing("RegionCode")) item.RegionCode = (string)r.RegionCode;
            if (!row.IsNullOrMissing("AgencyStatusId")) item.AgencyStatusId = (int)r.AgencyStatusId;
            if (!row.IsNullOrMissing("BusinessTypeId")) item.BusinessTypeId = (int)r.BusinessTypeId;
            if (!row.IsNullOrMissing("LicenseNumber")) item.LicenseNumber = (string)r.LicenseNumber;
            if (!row.IsNullOrMissing("TaxId")) item.TaxId = (string)r.TaxId;
            // EandOExpirationDate is read as DateTime? while DateAppointed below is read as
            // DateTimeOffset?, so the two date columns are not interchangeable here.
            if (!row.IsNullOrMissing("EandOExpirationDate")) item.EandOExpirationDate = (DateTime?)r.EandOExpirationDate;
            if (!row.IsNullOrMissing("PreferredRater")) item.PreferredRater = (string)r.PreferredRater;
            if (!row.IsNullOrMissing("TrustAccountNumber")) item.TrustAccountNumber = (string)r.TrustAccountNumber;
            if (!row.IsNullOrMissing("TrustRoutingNumber")) item.TrustRoutingNumber = (string)r.TrustRoutingNumber;
            if (!row.IsNullOrMissing("CommissionAccountNumber")) item.CommissionAccountNumber = (string)r.CommissionAccountNumber;
            if (!row.IsNullOrMissing("CommissionRoutingNumber")) item.CommissionRoutingNumber = (string)r.CommissionRoutingNumber;
            if (!row.IsNullOrMissing("DateAppointed")) item.DateAppointed = (DateTimeOffset?)r.DateAppointed;
            if (!row.IsNullOrMissing("IVANSAppointed")) item.IVANSAppointed = (bool)r.IVANSAppointed;
            if (!row.IsNullOrMissing("IsDeleted")) item.IsDeleted = (bool)r.IsDeleted;
            if (!row.IsNullOrMissing("IsEnabled")) item.IsEnabled = (bool)r.IsEnabled;
            
            return item;
        }

        /// <summary>
        /// Works like BuildAgency. Address columns carry an Office or Mailing prefix in the row but
        /// map onto differently named properties: OfficeZipCode goes to PostalCode and
        /// MailingZipCode to MailingZip. Renaming a column means changing both the check and the
        /// read on that line.
        /// </summary>
        protected virtual IAgencyOffice BuildAgencyOffice(DataRow row)
        {
            dynamic r = row.AsDynamic();
            IAgencyOffice item = Locator.GetService<IAgencyOffice>();

            if (!row.IsNullOrMissing("OfficeId")) item.OfficeId = (int)r.OfficeId;
            if (!row.IsNullOrMissing("AgencyId")) item.AgencyId = (int)r.AgencyId;
            if (!row.IsNullOrMissing("OfficeName")) item.OfficeName = (string)r.OfficeName;
            if (!row.IsNullOrMissing("OfficeCode")) item.OfficeCode = (string)r.OfficeCode;
            if (!row.IsNullOrMissing("PrimaryContact")) item.PrimaryContact = (string)r.PrimaryContact;
            if (!row.IsNullOrMissing("PrimaryContactEmail")) item.PrimaryContactEmail = (string)r.PrimaryContactEmail;
            if (!row.IsNullOrMissing("Status")) item.Status = (string)r.Status;
            if (!row.IsNullOrMissing("OfficeAddress1")) item.Address1 = (string)r.OfficeAddress1;
            if (!row.IsNullOrMissing("OfficeAddress2")) item.Address2 = (string)r.OfficeAddress2;
            if (!row.IsNullOrMissing("OfficeCity")) item.City = (string)r.OfficeCity;
            if (!row.IsNullOrMissing("OfficeState")) item.State = (string)r.OfficeState;
            if (!row.IsNullOrMissing("OfficeZipCode")) item.PostalCode = (string)r.OfficeZipCode;
            if (!row.IsNullOrMissing("OfficePhone")) item.OfficePhone = (string)r.OfficePhone;
            if (!row.IsNullOrMissing("OfficeFax")) item.OfficeFax = (string)r.OfficeFax;
            if (!row.IsNullOrMissing("MailingAddress1")) item.MailingAddress1 = (string)r.MailingAddress1;
            if (!row.IsNullOrMissing("MailingAddress2")) item.MailingAddress2 = (string)r.MailingAddress2;
            if (!row.IsNullOrMissing("MailingCity")) item.MailingCity = (string)r.MailingCity;
            if (!row.IsNullOrMissing("MailingState")) item.MailingState = (string)r.MailingState;
            if (!row.IsNullOrMissing("MailingZipCode")) item.MailingZip = (string)r.MailingZipCode;
            if (!row.IsNullOrMissing("DateAdded")) item.DateAdded = (DateTimeOffset)r.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) item.LastModified = (DateTimeOffset)r.LastModified;
            if (!row.IsNullOrMissing("IsDeleted")) item.IsDeleted = (bool)r.IsDeleted;
            if (!row.IsNullOrMissing("IsEnabled")) item.IsEnabled = (bool)r.IsEnabled;

            return item;
        }

        /// <summary>
        /// Works like BuildAgency, except that Password is the one field not copied as read.
        /// </summary>
        protected virtual IProducer BuildProducer(DataRow row)
        {
            dynamic r = row.AsDynamic();
            IProducer item = Locator.GetService<IProducer>();

            if (!row.IsNullOrMissing("AgencyId")) item.AgencyId = (int)r.AgencyId;
            if (!row.IsNullOrMissing("ProducerId")) item.ProducerId = (int)r.ProducerId;
            if (!row.IsNullOrMissing("OfficeId")) item.OfficeId = (int)r.OfficeId;
            if (!row.IsNullOrMissing("AuthorityProfileId")) item.AuthorityProfileId = (int)r.AuthorityProfileId;
            if (!row.IsNullOrMissing("ProducerCode")) item.ProducerCode = (string)r.ProducerCode;
            if (!row.IsNullOrMissing("CellPhone")) item.CellPhone = (string)r.CellPhone;
            if (!row.IsNullOrMissing("OfficePhone")) item.OfficePhone = (string)r.OfficePhone;
            if (!row.IsNullOrMissing("Email")) item.Email = (string)r.Email;
            if (!row.IsNullOrMissing("IsEnabled")) item.IsEnabled = (bool)r.IsEnabled;
            if (!row.IsNullOrMissing("DateAdded")) item.DateAdded = (DateTimeOffset)r.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) item.LastModified = (DateTimeOffset)r.LastModified;
            if (!row.IsNullOrMissing("IsDeleted")) item.IsDeleted = (bool)r.IsDeleted;
            if (!row.IsNullOrMissing("IsDefaultProducer")) item.IsDefaultProducer = (bool)r.IsDefaultProducer;
            if (!row.IsNullOrMissing("Login")) item.Login = (string)r.Login;
            // A non-null password goes through Decrypt, so building a producer needs the
            // Quote.Ekey setting whenever the stored password is non-empty.
            if (!row.IsNullOrMissing("Password")) item.Password = Decrypt((string)r.Password);

            return item;
        }

        /// <summary>
        /// The preferred way to save an agency is to call Save. This method
        /// will INSERT or UPDATE depending on the object being saved.
        /// </summary>
        public virtual void SaveAgency(IAgency agency)
        {
            // An id of 0 means the entity has not been saved. For example, a new IAgency with
            // AgencyId 0 is inserted and receives the provider's id, so a second Save on the same
            // object updates it instead of inserting it again.
            if (agency.AgencyId == 0)
                InsertAgency(agency);
            else
                UpdateAgency(agency);
        }

        public int InsertAgency(IAgency agency)
        {
            // The provider's return value overwrites AgencyId on the passed object, so any caller
            // holding that reference sees the new id as well as the return value.
            agency.AgencyId = Layer.InsertAgency(agency.DisplayName, agency.Uuid, agency.AgencyCode, agency.RegionCode, agency.AgencyStatusId, agency.BusinessTypeId, agency.LicenseNumber, agency.TaxId, agency.EandOExpirationDate, agency.PreferredRater, agency.TrustAccountNumber, agency.TrustRoutingNumber, agency.CommissionAccountNumber, agency.CommissionRoutingNumber, agency.DateAppointed, agency.IVANSAppointed, agency.IsDeleted, agency.IsEnabled);
            return agency.AgencyId;
        }

        public void UpdateAgency(IAgency agency)
        {
            // Every field is passed to the provider, including ones the caller did not change.
            Layer.UpdateAgency(agency.AgencyId, agency.DisplayName, agency.Uuid, agency.AgencyCode, agency.RegionCode, agency.AgencyStatusId, agency.BusinessTypeId, agency.LicenseNumber, agency.TaxId, agency.EandOExpirationDate, agency.PreferredRater, agency.TrustAccountNumber, agency.TrustRoutingNumber, agency.CommissionAccountNumber, agency.CommissionRoutingNumber, agency.DateAppointed, agency.IVANSAppointed, agency.IsDeleted, agency.IsEnabled);
        }

        public IAgency SelectAgency(int agencyId, string agencyCode)
        {
            DataTable dt = Layer.SelectAgency(agencyId, agencyCode);
            // No match returns null rather than throwing. When several rows come back, only the
            // first is built.
            if (dt.IsNullOrEmpty()) return null;

            return BuildAgency(dt.Rows[0]);
        }

        /// <summary>
        /// The preferred way to save an agency office is to call Save. This method
        /// will INSERT or UPDATE depending on the object being saved.
        /// </summary>
        public virtual void SaveAgencyOffice(IAgencyOffice office)
        {
            // Uses the same id-0 rule as SaveAgency, applied to OfficeId.
            if (office.OfficeId == 0)
                InsertAgencyOffice(office);
            else
                UpdateAgencyOffice(office);
        }

        public int InsertAgencyOffice(IAgencyOffice office)
        {
            // As with InsertAgency, the new id is written back onto the office object before it is
            // returned.
            office.OfficeId = Layer.InsertAgencyOffice(office.AgencyId, office.OfficeName, office.OfficeCode, office.PrimaryContact, office.PrimaryContactEmail, office.Status, office.Address1, office.Address2, office.City, office.State, office.PostalCode, office.OfficePhone, office.OfficeFax, office.MailingAddress1, office.MailingAddress2, office.MailingCity, office.MailingState, office.MailingZip, office.IsDeleted, office.IsEnabled);
            return office.OfficeId;
        }

        public void UpdateAgencyOffice(IAgencyOffice office)
        {
            Layer.UpdateAgencyOffice(office.OfficeId, office.AgencyId, office.OfficeName, office.OfficeCode, office.PrimaryContact, office.PrimaryContactEmail, office.Status, office.Address1, office.Address2, office.City, office.State, office.PostalCode, office.OfficePhone, office.OfficeFax, office.MailingAddress1, office.MailingAddress2, office.MailingCity, office.MailingState, office.MailingZip, office.IsDeleted, office.IsEnabled);
        }

        /// <summary>
        /// All three filters go to the provider unchanged, and the provider decides how they
        /// combine. Only the first returned row is used, and none gives null.
        /// </summary>
        public IAgencyOffice SelectAgencyOffice(int agencyOfficeId, string agencyOfficeCode, int? agencyId)
        {
            DataTable dt = Layer.SelectAgencyOffice(agencyOfficeId, agencyOfficeCode, agencyId);
            if (dt.IsNullOrEmpty()) return null;

            return BuildAgencyOffice(dt.Rows[0]);
        }

        public List<IAgencyOffice> SelectAgencyOfficesByAgencyId(int agencyId)
        {
            DataTable dt = Layer.SelectAgencyOfficesByAgencyId(agencyId);
            // An empty result gives null rather than an empty list, so callers must check for null
            // before iterating.
            if (dt.IsNullOrEmpty()) return null;

            List<IAgencyOffice> list = new List<IAgencyOffice>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(BuildAgencyOffice(dt.Rows[i]));
            }
            return list;
        }

        /// <summary>
        /// The preferred way to save an producer is to call Save. This method
        /// will INSERT or UPDATE depending on the object being saved.
        /// </summary>
        public virtual void SaveProducer(IProducer producer)
        {
            // Uses the same id-0 rule as SaveAgency, applied to ProducerId.
            if (producer.ProducerId == 0)
                InsertProducer(producer);
            else
                UpdateProducer(producer);
        }

        public int InsertProducer(IProducer producer)
        {
            // The password is encrypted before it reaches the provider, and the new ProducerId is
            // written back onto the object. A null or empty password skips the key lookup and is
            // sent as an empty string.
            producer.ProducerId = Layer.InsertProducer(producer.AgencyId, producer.OfficeId, producer.AuthorityProfileId, producer.ProducerCode, producer.CellPhone, producer.OfficePhone, producer.Email, producer.IsEnabled, producer.IsDeleted, producer.IsDefaultProducer, producer.Login, Encrypt(producer.Password));
            return producer.ProducerId;
        }

        public void UpdateProducer(IProducer producer)
        {
            // The password is encrypted from the object's current plain value on every update. An
            // object loaded with SelectProducer holds a password already decrypted by
            // BuildProducer, so saving it back encrypts it once, not twice.
            Layer.UpdateProducer(producer.ProducerId, producer.AgencyId, producer.OfficeId, producer.AuthorityProfileId, producer.ProducerCode, producer.CellPhone, producer.OfficePhone, producer.Email, producer.IsEnabled, producer.IsDeleted, producer.IsDefaultProducer, producer.Login, Encrypt(producer.Password));
        }

        public IProducer SelectProducer(int producerId, string producerCode, int? agencyId, int? officeId)
        {
            DataTable dt = Layer.SelectProducer(producerId, producerCode, officeId, agencyId);
            // No match returns null. When several rows match, only the first is built.
            if (dt.IsNullOrEmpty()) return null;

            return BuildProducer(dt.Rows[0]);
        }

        public List<IProducer> SelectProducersByAgencyId(int agencyId)
        {
            DataTable dt = Layer.SelectProducersByAgencyId(agencyId);
            // An empty result gives null rather than an empty list.
            if (dt.IsNullOrEmpty()) return null;

            List<IProducer> list = new List<IProducer>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row is built separately, so each row with a non-empty password costs one
                // Decrypt and one lookup of the key setting.
                list.Add(BuildProducer(dt.Rows[i]));
            }
            return list;
        }

        public List<IProducer> SelectProducersByOfficeId(int agencyOfficeId)
        {
            DataTable dt = Layer.SelectProducersByOfficeId(agencyOfficeId);
            // An empty result gives null rather than an empty list, as in
            // SelectProducersByAgencyId.
            if (dt.IsNullOrEmpty()) return null;

            List<IProducer> list = new List<IProducer>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(BuildProducer(dt.Rows[i]));
            }
            return list;
        }
    }
}
