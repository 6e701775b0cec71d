/*
 * Describes a producer account: display name, agency, office and authority profile ids, producer
 * code, contact details, enabled and default flags, login credentials and an identifier string.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IProducer
    {
        string DisplayName { get; set; }
        int ProducerId { get; set; }
        int AgencyId { get; set; }
        int OfficeId { get; set; }
        int AuthorityProfileId { get; set; }
        string ProducerCode { get; set; }
        string CellPhone { get; set; }
        string OfficePhone { get; set; }
        string Email { get; set; }
        bool IsEnabled { get; set; }
        bool IsDeleted { get; set; }
        bool IsDefaultProducer { get; set; }
        string Login { get; set; }
        string Password { get; set; }
        /// <summary>
        /// These timestamps are DateTimeOffset, unlike the DateTime timestamps on most other
        /// entities.
        /// </summary>
        DateTimeOffset DateAdded { get; set; }
        DateTimeOffset LastModified { get; set; }
        string Uuid { get; set; }
    }
}
