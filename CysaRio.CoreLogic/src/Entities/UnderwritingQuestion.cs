/*
 * Stores a quote's answer to one listed underwriting question, with a code and free-text comments.
 * Answer is a nullable bool, so null means unanswered and is kept separate from false.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class UnderwritingQuestion : IUnderwritingQuestion
  {
    public virtual int UnderwritingQuestionId { get; set; }
    public virtual int QuoteId { get; set; }
    public virtual int QuestionListId { get; set; }
    public virtual bool? Answer { get; set; }
    public virtual string Comments { get; set; }
    public virtual bool IsDeleted { get; set; }

    public virtual bool IsProducer { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }
    public virtual string Code { get; set; }
  }
}
