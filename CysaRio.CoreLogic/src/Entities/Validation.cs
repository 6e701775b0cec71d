/*
 * Records the outcome of one validation rule on a quote, with its rule name and error message.
 * Scope and SubjectId identify what was checked, and the approval fields record who approved it
 * and when. Its members are not virtual.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class Validation : IValidation
  {
        public int ValidationId { get; set; }
        public int QuoteId { get; set; }
        public int Scope { get; set; }
        public int SubjectId { get; set; }
        public bool IsApproved { get; set; }
        public DateTime DateApproved { get; set; }
        public int ApprovedBy { get; set; }
        public string RuleName { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime DateAdded { get; set; }
        public DateTime LastModified { get; set; }
    }
}
