/*
 * Shape of a document record that belongs to one quote through QuoteId, holding its print,
 * language, viewing and display details.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    /// <summary>
    /// Document produced for a quote or policy.
    /// </summary>
    public interface IDocument
    {
        int DocumentId { get; set; }
        string UuId { get; set; }
        string Name { get; set; }
        DateTime CreatedDate { get; set; }
        string PrintStatus { get; set; }
        string Language { get; set; }
        bool IsViewed { get; set; }
        bool IsElectronicDocumentDisplay { get; set; }
        string BusinessPurpose { get; set; }
        bool IsDeleted { get; set; }
        /// <summary>
        /// The same quote id that InsertPolicyDocuments and UpdatePolicyDocuments take as quoteId.
        /// </summary>
        int QuoteId { get; set; }
    }
}
