/*
 * Defines one listed question for a program: its code, text and number, whether it is for
 * producers, and whether a comment or validation is required or switched on.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IQuestion
    {
        int QuestionListId { get; set; }
        string Code { get; set; }
        string Question { get; set; }
        bool IsProducer { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        int ProgramId { get; set; }
        bool RequiresComment { get; set; }
        bool CommentOn { get; set; }
        bool RequiresValidation { get; set; }
        bool ValidateOn { get; set; }
        int QuestionNumber { get; set; }
    }
}
