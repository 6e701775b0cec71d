using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for esignatures
	/// </summary>
	public class ESignature : IESignature
	{
        /// <summary>
        /// Gets or sets the database generated esignature id.
        /// </summary>
        /// <value>The esignature id.</value>
        public int ESignatureId { get; set; }

        /// <summary>
        /// Gets or sets the quote id.
        /// </summary>
        /// <value>The quote id.</value>
        public int QuoteId { get; set; }

        /// <summary>
        /// Gets or sets the key used to locate the document on the 
        /// document processing server.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the signature.
        /// </summary>
        /// <value>The signature.</value>
        public string Signature { get; set; }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets when the document was signed by the customer.
        /// </summary>
        /// <value>The signed on date and time.</value>
        public DateTimeOffset SignedOn { get; set; }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ESignature"/> class.
        /// </summary>
        public ESignature() { }
        #endregion

    }
}
