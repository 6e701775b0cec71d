/*
 * Turns one database row into an underwriting question object, copying each known column only when
 * the row has it and the value isn't null.
 */
using System.Data;
using CysaRio.Framework.Entities;
using CysaRio.Framework;
using CysaRio.Helpers;
using CysaRio.Framework.Persistence;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        #region Underwriting Question
        public virtual IUnderwritingQuestion BuildUnderwritingQuestion(DataRow row)
        {
            // The dynamic view lets each column be read as a property, so every assignment below
            // is bound at runtime and a column type that doesn't fit its property shows up only
            // when that line runs.
            dynamic data = row.AsDynamic();

            // The concrete object is whatever the service locator has registered for
            // IUnderwritingQuestion.
            IUnderwritingQuestion question = ServiceLocator.Instance().GetService<IUnderwritingQuestion>();
            // Each guard skips a column that is missing or null, so that property keeps the new
            // object's starting value; a query without Comments, for example, leaves Comments
            // unset.
            if (!row.IsNullOrMissing("UnderwritingQuestionId")) { question.UnderwritingQuestionId = data.UnderwritingQuestionId; }
            if (!row.IsNullOrMissing("QuoteId")) { question.QuoteId = data.QuoteId; }
            if (!row.IsNullOrMissing("QuestionListId")) { question.QuestionListId = data.QuestionListId; }
            if (!row.IsNullOrMissing("Answer")) { question.Answer = data.Answer; }
            if (!row.IsNullOrMissing("Comments")) { question.Comments = data.Comments; }
            if (!row.IsNullOrMissing("IsDeleted")) { question.IsDeleted = data.IsDeleted; }
            if (!row.IsNullOrMissing("DateAdded")) { question.DateAdded = data.DateAdded; }
            if (!row.IsNullOrMissing("LastModified")) { question.LastModified = data.LastModified; }
            if (!row.IsNullOrMissing("IsProducer")) { question.IsProducer = data.IsProducer; }


            return question;
        }
        #endregion
    }
}
