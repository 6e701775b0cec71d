/*
 * Gathers bank-draft details for a policy: account holder, routing and account numbers, bank and
 * branch, deduction day, and the recurring and prenote flags.
 */
namespace CysaRio.Framework.Entities
{
    public interface IEftInformation
    {
        string AccountHolder { get; set; }
        bool IsRecurring { get; set; }
        string BankAccountHolderName { get; set; }
        string PaymentProfileId { get; set; }
        int CustomerProfileId { get; set; }
        bool GeneratePrenote { get; set; }
        string BranchNumber { get; set; }
        string BankNumber { get; set; }
        int BillingActivityTypeId { get; set; }
        int EftAccountId { get; set; }
        int DeductionDay { get; set; }
        /// <summary>
        /// Account and routing numbers are strings, so leading zeros are kept; the int ids nearby
        /// would drop them.
        /// </summary>
        string AccountNumber { get; set; }
        int PolicyImageNum { get; set; }
        int PolicyId { get; set; }
        string RoutingNumber { get; set; }
        string FinancialInstitution { get; set; }
        bool PendingNbOrRenewal { get; set; }
        int BankAccountTypeId { get; set; }
    }
}
