/*
 * Declares an agency office's data: codes and contact details, a mailing address kept apart from
 * its physical address, links to its agency, location and quote, verification hashes, and its
 * producers.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Office of an agency. The IAddressable fields are the physical address; the Mailing fields
    /// are kept apart.
    /// </summary>
    public interface IAgencyOffice : IAddressable
    {
        int OfficeId { get; set; }
        int AgencyId { get; set; }
        string OfficeCode { get; set; }
        string OfficeName { get; set; }
        string Status { get; set; }
        string PrimaryContact { get; set; }
        string PrimaryContactEmail { get; set; }
        string OfficeFax { get; set; }
        /// <summary>
        /// The mailing address is plain strings rather than a second IAddressable. It has no
        /// county, ZipFour or geocode, and it cannot be passed to SameAddress.
        /// </summary>
        string MailingAddress1 { get; set; }
        string MailingAddress2 { get; set; }
        string MailingCity { get; set; }
        string MailingState { get; set; }
        string MailingZip { get; set; }
        bool IsEnabled { get; set; }
        int LocationId { get; set; }
        int LocationNumber { get; set; }
        int QuoteId { get; set; }
        bool IsDeleted { get; set; }
        /// <summary>
        /// These hashes are only stored here; nothing in this interface computes or compares them.
        /// </summary>
        string VerifiedHash { get; set; }
        string GeoCodeHash { get; set; }
        string Uuid { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTimeOffset's default rather than null.
        /// </summary>
        DateTimeOffset DateAdded { get; set; }
        DateTimeOffset LastModified { get; set; }
        bool VerificationOverride { get; set; }
        string OfficePhone { get; set; }
        List<IProducer> Producers { get; set; }
    }
}
