/*
 * Describes an underwriting flag on a quote: scope, list and reference ids, clearing details,
 * hard-stop and private flags, and a description.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IUnderwritingFlag
    {
        int UnderwritingFlagId { get; set; }
        int FlagScopeId { get; set; }
        int FlagListId { get; set; }
        int FlagReference { get; set; }
        int QuoteId { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        bool IsCleared { get; set; }
        string ClearedBy { get; set; }
        DateTime DateCleared { get; set; }
        bool HardStop { get; set; }
        bool IsPrivate { get; set; }
        string FlagDescription { get; set; }

        /// <summary>
        /// Initialize is the only method here, and each implementation decides what it does with
        /// its four arguments.
        /// </summary>
        void Initialize(string description, int scopeId, int reference, bool approvable);
    }
}
