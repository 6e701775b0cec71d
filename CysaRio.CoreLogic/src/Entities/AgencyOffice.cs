using CysaRio.Framework.Entities;
using System;
using System.Collections.Generic;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for an Agency Office
	/// </summary>
	public class AgencyOffice : IAgencyOffice
	{
        /// <summary>
        /// Primary Key for the Agency Office
        /// </summary>
        public int OfficeId { get; set; }

        /// <summary>
        /// FK to the Agency table.
        /// </summary>
        public int AgencyId { get; set; }

        /// <summary>
        /// Office Code of the Agency Office.
        /// </summary>
        public string OfficeCode { get; set; }

        /// <summary>
        /// Office Name of the Agency Office.
        /// </summary>
        public string OfficeName { get; set; }

        /// <summary>
        /// Status of the Agency Offices.  Open/Closed.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The Name of the Primary Contact for the Agency Office.
        /// </summary>
        public string PrimaryContact { get; set; }

        /// <summary>
        /// The eMail of the Primary Contact for the Agency Office.
        /// </summary>
        public string PrimaryContactEmail { get; set; }

        /// <summary>
        /// Fax number of the Agency Office.
        /// </summary>
        public string OfficeFax { get; set; }

        /// <summary>
        /// Line 1 of a Mailing Address for the Agency Office.  
        /// Not the physical address, which comes from the Location record.
        /// </summary>
        public string MailingAddress1 { get; set; }

        /// <summary>
        /// Line 2 of a Mailing Address for the Agency Office.  
        /// Not the physical address, which comes from the Location record.
        /// </summary>
        public string MailingAddress2 { get; set; }

        /// <summary>
        /// Mailing City for the Agency Office.  Not the physical city
        /// which comes from the Location.
        /// </summary>
        public string MailingCity { get; set; }

        /// <summary>
        /// Mailing State for the Agency Office.  Not the physical state,
        /// which comes from the Location.
        /// </summary>
        public string MailingState { get; set; }

        /// <summary>
        /// Mailing Zip Code for the Agency Office.  Not the Zip Code,
        /// which comes from the Location.
        /// </summary>
        public string MailingZip { get; set; }

        /// <summary>
        /// Flag if the Agency Office is currently active availible to 
        /// take work.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Physical location of this Agency Office.
        /// </summary>
        public int LocationId { get; set; }

        /// <summary>
        /// Location Number of the Physical Location of this Agency Office.
        /// </summary>
        public int LocationNumber { get; set; }

        /// <summary>
        /// Unused at this time.
        /// </summary>
        public int QuoteId { get; set; }

        /// <summary>
        /// Flag if the Agency Office has been deleted (virtually).
        /// Still visable to support quote history.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Unused at this time.
        /// </summary>
        public string VerifiedHash { get; set; }

        /// <summary>
        /// Unused at this time.
        /// </summary>
        public string GeoCodeHash { get; set; }

        /// <summary>
        /// Uniquely identify this Agency Office any where in the world.
        /// </summary>
        public string Uuid { get; set; }

        /// <summary>
        /// Date the Agency Office was created.
        /// </summary>
        public DateTimeOffset DateAdded { get; set; }

        /// <summary>
        /// Date the Agency Office was last modified.
        /// </summary>
        public DateTimeOffset LastModified { get; set; }

        /// <summary>
        /// Flag if the normal Post Office verification
        /// was overridden.
        /// </summary>
        public bool VerificationOverride { get; set; }

        /// <summary>
        /// Primary Physical Address (Line 1) of the 
        /// Agency Office.
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Secondary Physical Address (Line 2) of the
        /// Agency Office.
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Physical City of the Agency Office.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Physical County of the Agency Office.
        /// </summary>
        public string County { get; set; }

        /// <summary>
        /// Physical State of the Agency Office.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Physical Zip Code of the Agency Office.
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Latitude of the Agency Office used to calculate
        /// distance from an address.
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Longitude of the Agency Office used to calculate
        /// distance from an address.
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Zip + 4 of the Physical Address of the Agency Office
        /// assuming the post office knows about the additional
        /// 4 digits.
        /// </summary>
        public string ZipFour { get; set; }

        /// <summary>
        /// The Office Phone Number
        /// </summary>
        public string OfficePhone { get; set; }

        /// <summary>
        /// Producers is null until assigned, since the constructor creates no list.
        /// </summary>
        public List<IProducer> Producers { get; set; }

        #region Constructors
        /// <summary>
        /// No defaults are set, so DateAdded and LastModified start at DateTimeOffset.MinValue
        /// until filled in.
        /// </summary>
        public AgencyOffice() { }
        #endregion


        /// <summary>
        /// Checks to see if the supplied address is the same as the physical address of the office
        /// </summary>
        /// <param name="address2">The second address to compare </param>
        /// <returns>true/false if the addresses are the same</returns>
        public bool SameAddress(IAddressable address2)
        {
            // Only the physical address fields are compared, ordinally and case-sensitively. The
            // mailing fields, Address2 and PostalCode are ignored. Two null values match. A null
            // address2 throws.
            if (!string.Equals(this.Address1, address2.Address1)) return false;
            if (!string.Equals(this.City, address2.City)) return false;
            if (!string.Equals(this.County, address2.County)) return false;
            if (!string.Equals(this.State, address2.State)) return false;
            return true;
        }
    }
}
