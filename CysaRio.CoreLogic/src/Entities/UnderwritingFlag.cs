/*
 * Marks an underwriting issue on a quote. Scope and reference identify what the flag points at. It
 * also records whether the flag is a hard stop or private, and who cleared it and when. Initialize
 * fills in the descriptive fields on a new flag.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class UnderwritingFlag : IUnderwritingFlag
  {
    public virtual int UnderwritingFlagId { get; set; }
    public virtual int FlagListId { get; set; }
    public virtual int QuoteId { get; set; }
    public virtual bool IsDeleted { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }

    public virtual int FlagScopeId { get; set; }

    public virtual int FlagReference { get; set; }

    public virtual bool IsCleared { get; set; }
    public virtual string ClearedBy { get; set; }
    public virtual DateTime DateCleared { get; set; }

    public virtual bool HardStop { get; set; }
    public virtual bool IsPrivate { get; set; }

    public virtual string FlagDescription { get; set; }

        /// <summary>
        /// Sets only the description, scope, reference and HardStop, taking HardStop from the
        /// approvable argument. Ids, QuoteId, clearing data and IsPrivate are left as they were, so
        /// a caller must set them separately.
        /// </summary>
        public void Initialize(string description, int scopeId, int reference, bool approvable)
    {
      FlagDescription = description;
      FlagScopeId = scopeId;
      FlagReference = reference;
      HardStop = approvable;
    }
  }
}
