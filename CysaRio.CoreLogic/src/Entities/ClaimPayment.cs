using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
    /// <summary>
    /// Entity class for claim payments
    /// </summary>
    public class ClaimPayment : IClaimPayment
    {
        #region Properties

        /// <summary>
        /// Gets or sets the claim payment PK Id.
        /// </summary> 
        /// <value>The claim payment Id.</value>
        public virtual int ClaimPaymentId { get; set; }

        /// <summary>
        /// Gets of sets the claim Id.
        /// </summary>
        /// <value>The claim Id.</value>
        public virtual int ClaimId { get; set; }

        /// <summary>
        /// Gets or sets the amount of the claim paid.
        /// </summary>
        /// <value>The amount paid.</value>
        public virtual decimal AmountPaid { get; set; }

        /// <summary>
        /// Gets or sets the disposition.
        /// </summary>
        /// <value>The disposition.</value>
        public virtual string Disposition { get; set; }

        /// <summary>
        /// Gets or sets the claim type code referencing NSIClaimType.
        /// </summary> 
        /// <value>The type of the claim.</value>
        public virtual string ClaimType { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether or not claims have been deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets the Universally unique id.
        /// </summary>
        /// <value>The uuid.</value>
        public virtual string Uuid { get; set; }

        /// <summary>
        /// Gets or sets the date added.
        /// </summary>
        /// <value>The date added.</value>
        public virtual DateTime DateAdded { get; set; }

        /// <summary>
        /// Gets or sets the last modified date.
        /// </summary>
        /// <value>The last modified.</value>
        public virtual DateTime LastModified { get; set; }
        #endregion

    }
}
