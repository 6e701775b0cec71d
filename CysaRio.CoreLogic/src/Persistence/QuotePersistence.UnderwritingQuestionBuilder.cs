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
            // Members on this dynamic view bind at runtime, so a misspelled column name or a value
            // that cannot convert to the property's type fails only when the row is read.
            dynamic resultStream = row.AsDynamic();

            IUnderwritingQuestion temporaryResult = ServiceLocator.Instance().GetService<IUnderwritingQuestion>();
            // Each column is checked first so a missing or null value leaves that property at the
            // located instance's default.
            if (!row.IsNullOrMissing("UnderwritingQuestionId")) { temporaryResult.UnderwritingQuestionId = resultStream.UnderwritingQuestionId; }
            if (!row.IsNullOrMissing("QuoteId")) { temporaryResult.QuoteId = resultStream.QuoteId; }
            if (!row.IsNullOrMissing("QuestionListId")) { temporaryResult.QuestionListId = resultStream.QuestionListId; }
            if (!row.IsNullOrMissing("Answer")) { temporaryResult.Answer = resultStream.Answer; }
            if (!row.IsNullOrMissing("Comments")) { temporaryResult.Comments = resultStream.Comments; }
            if (!row.IsNullOrMissing("IsDeleted")) { temporaryResult.IsDeleted = resultStream.IsDeleted; }
            if (!row.IsNullOrMissing("DateAdded")) { temporaryResult.DateAdded = resultStream.DateAdded; }
            if (!row.IsNullOrMissing("LastModified")) { temporaryResult.LastModified = resultStream.LastModified; }
            if (!row.IsNullOrMissing("IsProducer")) { temporaryResult.IsProducer = resultStream.IsProducer; }


            return temporaryResult;
        }
        #endregion
    }
}
