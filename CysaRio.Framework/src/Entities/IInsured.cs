/*
 * Describes a named insured on a quote. It extends IPerson and adds phone numbers, email, and
 * customer and type ids.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IInsured : IPerson
    {
        int InsuredId { get; set; }
        int QuoteId { get; set; }
        string CellPhone { get; set; }
        string HomePhone { get; set; }
        string WorkPhone { get; set; }
        string WorkExtension { get; set; }
        string Email { get; set; }
        int CustomerId { get; set; }
        /// <summary>
        /// MailingAddress is an int id, not an IAddressable, so the address itself cannot be
        /// reached from this object.
        /// </summary>
        int MailingAddress { get; set; }
        int InsuredTypeId { get; set; }
        string Uuid { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
