/*
 * Records one rule result on a quote: rule name, error message, scope and subject ids, and
 * approval state with who approved it and when.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IValidation
    {
        int ValidationId { get; set; }
        int QuoteId { get; set; }
        int Scope { get; set; }
        int SubjectId { get; set; }
        bool IsApproved { get; set; }
        DateTime DateApproved { get; set; }
        /// <summary>
        /// DateApproved is not nullable, so an unapproved record still holds some date value.
        /// </summary>
        int ApprovedBy { get; set; }
        string RuleName { get; set; }
        string ErrorMessage { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
