/*
 * Describes one modifier on a quote, identified by type and scope ids and an int reference, with a
 * soft-delete flag and timestamps.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IModifier
    {
        int ModifierId { get; set; }
        int QuoteId { get; set; }
        int ModifierTypeId { get; set; }
        int ModifierScopeId { get; set; }
        int ModifierReference { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
