/*
 * Sets up recurring payments for a policy. The card form takes a token and card details. The bank
 * form takes routing and account numbers, institution and account names, and a deduction day.
 */
namespace CysaRio.Framework.Processors
{
    public interface IRecurringPaymentsProcessor
    {
        void CreditCardRecurringPayments(string PolicyNumber, string Token, string ccLast4, string cardExpire, string cardType);

        void EftRecurringPayments(string PolicyNumber, string routingNumber, string accountNumber, string nameOfInstitution, string nameOnAccount, int deductionDay);
    }
}
