using CysaRio.Framework.Entities;
using System;
using System.Collections.Generic;

namespace CysaRio.Framework.Providers
{
    /// <summary>
    /// Combines a policy's documents into one byte array for printing. LoadPolicy must run before
    /// DownloadDocuments, and DownloadDocuments before Combine, because each step works on the
    /// state the previous one leaves behind.
    /// </summary>
    public interface IPrintCombiner
    {
        /// <summary>
        /// LoadPolicy
        /// </summary>
        /// <param name="quote">A fully loaded quote object</param>
        void LoadPolicy(IQuote quote);

        /// <summary>
        /// DownloadDocuments
        /// 1) Load PolicyDocuments where PDFContent is blank but the FileName is not
        /// 2) Download the documents
        /// 2) Insert back into the DocumentList array
        /// </summary>
        void DownloadDocuments();

        /// <summary>
        /// Combine
        /// 1) Create a single point of reference for the array position of the policy documents.
        /// 2) ArrangeDocuments based on DocumentRank and DocumentType
        /// 3) Return Array of Documents
        /// </summary>
        byte[] Combine();

        /// <summary>
        /// Get/Set the quote.
        /// </summary>
        IQuote Quote { get; set; }

        /// <summary>
        /// Temporary document storage
        /// </summary>
        List<byte[]> Documents { get; set; }
    }
}
