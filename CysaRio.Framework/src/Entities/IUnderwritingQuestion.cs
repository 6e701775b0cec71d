/*
 * Holds a quote's answer to a listed question, with its code, comments and a producer flag.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IUnderwritingQuestion
    {
        int UnderwritingQuestionId { get; set; }
        int QuoteId { get; set; }
        int QuestionListId { get; set; }
        /// <summary>
        /// Answer is a nullable bool, so null stays distinct from false.
        /// </summary>
        bool? Answer { get; set; }
        string Comments { get; set; }
        string Code { get; set; }
        bool IsDeleted { get; set; }
        bool IsProducer { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
