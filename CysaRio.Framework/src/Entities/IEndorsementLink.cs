/*
 * Ties a login and producer code to a policy id under a string link identifier, with creation and
 * modification times.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IEndorsementLink
    {
        string EndrosermentLinkUID { get; set; }
        string LoginName { get; set; }
        string ProducerCode { get; set; }
        int PolicyId { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
