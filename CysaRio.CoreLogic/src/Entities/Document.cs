using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
    /// <summary>
    /// Entity class for documents
    /// </summary>
    public class Document : IDocument
    {
        #region Properties

        /// <summary>
        /// Gets or sets the document Id.
        /// </summary>
        /// <value>The document Id.</value>
        public virtual int DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the UuId.
        /// </summary>
        /// <value>The UuId.</value>
        public virtual string UuId { get; set; }

        /// <summary>
        /// Gets or sets the name of the document.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets the date the document was created.
        /// </summary>
        /// <value>The created date.</value>
        public virtual DateTime CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets the print status of the document.
        /// </summary>
        /// <value>The print status.</value>
        public virtual string PrintStatus { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public virtual string Language { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the document has been viewed.
        /// </summary>
        /// <value><c>true</c> if this instance is viewed; otherwise, <c>false</c>.</value>
        public virtual bool IsViewed { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the document should appear on the display.
        /// </summary>
        /// <value><c>true</c> if this instance is electronic document display; otherwise, <c>false</c>.</value>
        public virtual bool IsElectronicDocumentDisplay { get; set; }

        /// <summary>
        /// Gets or sets the business purpose.
        /// </summary>
        /// <value>The business purpose.</value>
        public virtual string BusinessPurpose { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the document id deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets the quote Id.
        /// </summary>
        /// <value>The quote Id.</value>
        public virtual int QuoteId { get; set; }
        #endregion
    }
}
