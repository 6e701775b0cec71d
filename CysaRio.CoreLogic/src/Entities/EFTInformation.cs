using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for EFT.
	/// </summary>
	public class EFTInformation : IEftInformation
	{
        /// <summary>
        /// Gets or sets the full name of the account holder.
        /// </summary>
        /// <value>The name of the account holder.</value> 
        public string AccountHolder { get; set; }

		/// <summary>
		/// Gets or sets the flag that signifies the payment is a
		/// recurring payment.
		/// </summary>
		/// <value><c>true</c> if this instance is recurring; otherwise, <c>false</c>.</value>
		public bool IsRecurring { get; set; }

        /// <summary>
        /// Gets or sets the name of the owner of the banking account.
        /// </summary>
        /// <value>The name of the bank account holder.</value>

        public string BankAccountHolderName { get; set; }

        /// <summary>
        /// Gets or sets the payment profile id.
        /// </summary>
        /// <value>The payment profile id.</value>
        public string PaymentProfileId { get; set; }

		/// <summary>
		/// Gets or sets the customerProfileId
		/// </summary>
		/// <value>The customer profile id.</value>
		public int CustomerProfileId { get; set; }

		/// <summary>
		/// Gets or sets a flag to generate a prenote.
		/// </summary>
		/// <value><c>true</c> if [generate prenote]; otherwise, <c>false</c>.</value>
		public bool GeneratePrenote { get; set; }

		/// <summary>
		/// Gets or sets the branch number.
		/// </summary>
		/// <value>The branch number.</value>
		public string BranchNumber { get; set; } 

		/// <summary>
		/// Gets or sets the bank number.
		/// </summary>
		/// <value>The bank number.</value> 
		public string BankNumber { get; set; }

        /// <summary>
        /// Gets or sets the billing activity type id.
        /// </summary>
        /// <value>The billing activity type id.</value>
        public int BillingActivityTypeId { get; set; }

		/// <summary>
		/// Gets or sets the eft account id.
		/// </summary>
		/// <value>The eft account id.</value>
		public int EftAccountId { get; set; }

		/// <summary>
		/// Gets or sets the day of the month to withdraw the funds for this account.
		/// </summary>
		/// <value>The deduction day.</value> 
		public int DeductionDay { get; set; }

		/// <summary>
		/// Gets or sets the account number.
		/// </summary>
		/// <value>The account number.</value> 
		public string AccountNumber { get; set; } 

        /// <summary>
        /// Gets or sets the policy image num.
        /// </summary>
        /// <value>The policy image num.</value>
        public int PolicyImageNum { get; set; }

        /// <summary>
        /// Gets or sets a PolicyId associated with this payment
        /// </summary>
        /// <value>The policy id.</value>
        public int PolicyId { get; set; }

        /// <summary>
        /// Gets or sets the routing number.
        /// </summary>
        /// <value>The routing number.</value>
        public string RoutingNumber { get; set; }

        /// <summary>
        /// Gets or sets the name of the financial institution where this account is held.
        /// </summary>
        /// <value>The financial institution.</value>
        public string FinancialInstitution { get; set; }

		/// <summary>
		/// Gets or sets a flag that signifies the account holder has or has not accepted the TOS.
		/// </summary>
		/// <value><c>true</c> if [pending nb or renewal]; otherwise, <c>false</c>.</value>
		public bool PendingNbOrRenewal { get; set; }

		/// <summary>
		/// Gets or sets the bank account type id.
		/// </summary>
		/// <value>The bank account type id.</value>
		public int BankAccountTypeId { get; set; }
	}
}
