using CysaRio.Framework.Entities;
using System;
using System.Collections.Generic;

namespace CysaRio.CoreLogic.Entities
{
    /// <summary>
    /// Entity class for claims
    /// </summary>
    public class Claim : IClaim
    {
        #region Properties

        /// <summary>
        /// Gets or sets the claim Id (from the database)
        /// </summary>
        /// <value>The claim Id.</value>
        public virtual int ClaimId { get; set; }

        /// <summary>
        /// Gets or sets the quote Id (associated quote)
        /// </summary>
        /// <value>The quote Id.</value>
        public virtual int QuoteId { get; set; }

        /// <summary>
        /// Gets or sets the Uuid (Universally unique id of the claim).
        /// </summary>
        /// <value>The Uuid.</value>
        public virtual string Uuid { get; set; }

        /// <summary>
        /// Gets or sets the CarrierId (carrier supplied ID to track the claim uniquely).
        /// </summary>
        /// <value>The CarrierId.</value>
        public virtual string CarrierId { get; set; }

        /// <summary>
        /// Gets or sets the claim association (when the claim is a duplicate).
        /// </summary>
        /// <value>The claim association.</value>
        public virtual string ClaimAssociation { get; set; }

        /// <summary>
        /// Gets or sets the claim sequence number.
        /// </summary>
        /// <value>The claim sequence number.</value>
        public virtual int ClaimSequenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the claim number assigned by carrier or state.
        /// </summary>
        /// <value>The claim number.</value>
        public virtual string ClaimNumber { get; set; }

        /// <summary>
        /// Gets or sets the CLUE file number.
        /// </summary>
        /// <value>The CLUE file number.</value>
        public virtual string CLUEFileNumber { get; set; }

        /// <summary>
        /// Gets or sets the "at fault" indicator code.
        /// </summary>
        /// <value>The at fault indicator.</value>
        public virtual string AtFaultIndicator { get; set; }

        /// <summary>
        /// Gets or sets a bollean value indicating whether a claim can be challenged.
        /// </summary>
        /// <value><c>true</c> if [driver challengeable]; otherwise, <c>false</c>.</value>
        public virtual bool DriverChallengeable { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether fault can be challenged.
        /// </summary>
        /// <value><c>true</c> if [fault challengeable]; otherwise, <c>false</c>.</value>
        public virtual bool FaultChallengeable { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether claims are chargeable.
        /// </summary>
        /// <value><c>true</c> if chargeable; otherwise, <c>false</c>.</value>
        public virtual bool Chargeable { get; set; }

        /// <summary>
        /// Gets or sets the loss date.
        /// </summary>
        /// <value>The loss date.</value>
        public virtual DateTime LossDate { get; set; }

        /// <summary>
        /// Gets or sets a boolean value that determines if claims are subject.
        /// </summary>
        /// <value><c>true</c> if this instance is subject; otherwise, <c>false</c>.</value>
        public virtual bool IsSubject { get; set; }

        /// <summary>
        /// Gets or sets a value that determines if violaitons are assigned.
        /// </summary>
        /// <value><c>true</c> if [violation assigned]; otherwise, <c>false</c>.</value>
        public virtual bool ViolationAssigned { get; set; }

        /// <summary>
        /// Gets or sets the record data source id.
        /// </summary>
        /// <value>The source id.</value>
        public virtual int SourceId { get; set; }

        /// <summary>
        /// Gets or sets the vehicle make.
        /// </summary>
        /// <value>The make of the vehicle.</value>
        public virtual string VehicleMake { get; set; }

        /// <summary>
        /// Gets or sets the vehicle model.
        /// </summary>
        /// <value>The model of the vehicle.</value>
        public virtual string VehicleModel { get; set; }

        /// <summary>
        /// Gets or sets vehicle VIN.
        /// </summary>
        /// <value>The vehicle VIN.</value>
        public virtual string VehicleVIN { get; set; }

        /// <summary>
        /// Gets or sets the policy holder number.
        /// </summary>
        /// <value>The policy holder number.</value>
        public virtual int PolicyHolderNumber { get; set; }

        /// <summary>
        /// Gets or sets the operator number.
        /// </summary>
        /// <value>The operator number.</value>
        public virtual int OperatorNumber { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether a claim is deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        public virtual bool IsDeleted { get; set; }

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

        /// <summary>
        /// Gets or sets a collection of claimant objects.
        /// </summary>
        /// <value>The claimants.</value>
        public virtual List<IClaimant> Claimants { get; set; }

        /// <summary>
        /// Gets or sets a collection of claim payments.
        /// </summary>
        /// <value>The claim payments.</value>
        public virtual List<IClaimPayment> ClaimPayments { get; set; }


		/// <summary>
		/// Unlike the other Claim properties, these two are not virtual, so a derived or proxy type
		/// cannot override them. That difference matters if the class is subclassed for lazy
		/// loading or change tracking.
		/// </summary>
		public string AdjusterName { get; set; }
		/// <summary>
		/// ClaimStatus is free text with no check against a list of values here. Claimants and
		/// ClaimPayments above also stay null until assigned, since Claim has no constructor that
		/// creates them.
		/// </summary>
		public string ClaimStatus { get; set; }
		#endregion
	}
}
