using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for coverages
	/// </summary>
	public class Coverage : ICoverage
	{
        #region Properties

        /// <summary>
        /// Gets or sets the coverage Id.
        /// </summary>
        /// <value>The coverage Id.</value>
        public virtual int CoverageId { get; set; }

        /// <summary>
        /// Gets or sets the quote Id.
        /// </summary>
        /// <value>The quote Id.</value>
        public virtual int QuoteId { get; set; }

        /// <summary>
        /// Gets or sets the vehicle Id.
        /// </summary>
        /// <value>The vehicle Id.</value>
        public virtual int VehicleId { get; set; }

        /// <summary>
        /// Gets or sets the coverage code Id.
        /// </summary>
        /// <value>The coverage code Id.</value>
        public virtual int CoverageCodeId { get; set; }

        /// <summary>
        /// Gets or sets the coverage limit Id.
        /// </summary>
        /// <value>The coverage limit Id.</value>
        public virtual int CoverageLimitId { get; set; }

        /// <summary>
        /// Gets or sets the coverage reference.
        /// </summary>
        /// <value>The coverage reference.</value>
        public virtual int CoverageReference { get; set; }

        /// <summary>
        /// Gets or sets the coverage options.
        /// </summary>
        /// <value>The coverage options.</value>
        public virtual string CoverageOptions { get; set; }

        /// <summary>
        /// Gets or sets the premium.
        /// </summary>
        /// <value>The premium.</value>
        public virtual decimal Premium { get; set; }

        /// <summary>
        /// Gets or sets the calculation.
        /// </summary>
        /// <value>The calculation.</value>
        public virtual string Calculation { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the coverage has been deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets the date the coverage was added to the quote.
        /// </summary>
        /// <value>The date added.</value>
        public virtual DateTime DateAdded { get; set; }

        /// <summary>
        /// Gets or sets the last date the coverage was updated.
        /// </summary>
        /// <value>The last modified.</value>
        public virtual DateTime LastModified { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the group of coverage. Basic or Full Coverage.
        /// </summary>
        /// <value>The coverage scope.</value>
        public virtual int CoverageScopeId { get; set; }

        /// <summary>
        /// Gets or sets the premium change of the coverage (after endorsement).
        /// </summary>
        /// <value>The premium change.</value>
        public virtual decimal PremiumChange { get; set; }

        /// <summary>
        /// Gets or sets the initial premium (after endorsement).
        /// </summary>
        /// <value>The initial premium.</value>
        public virtual decimal InitialPremium { get; set; }
        #endregion

    }
}
