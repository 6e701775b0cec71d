using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for the Attachments.
	/// </summary>
	public class Attachment : IAttachment
	{
        /// <summary>
        /// Gets or sets the attachment id.
        /// </summary>
        /// <value>The attachment id.</value>
        public int AttachmentId { get; set; } 

		/// <summary>
		/// Gets or sets the quote id.
		/// </summary>
		/// <value>The quote id.</value>
		public int QuoteId { get; set; }

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets the size of the file in bytes.
		/// </summary>
		/// <value>The size of the file.</value> 
		public long FileSize { get; set; }

		/// <summary>
		/// Gets or sets the URL of the file.
		/// </summary>
		/// <value>The URL.</value>
		public string Url { get; set; }

		/// <summary>
		/// Gets or sets the date added.
		/// </summary>
		/// <value>The date added.</value> 
		public DateTime DateAdded { get; set; }

		/// <summary>
		/// Gets or sets the last modified date of the record.
		/// </summary>
		/// <value>The last modified.</value>
		public DateTime LastModified { get; set; }

        /// <summary>
        /// The record is flagged rather than removed, so code reading attachments has to filter on
        /// this flag itself.
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}
