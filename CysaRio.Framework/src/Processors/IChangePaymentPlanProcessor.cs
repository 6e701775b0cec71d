/*
 * Moves a policy onto an EFT or credit card payment plan from an effective date, returning a bool.
 * The card variant also takes card details and a deduction day.
 */
using System;

namespace CysaRio.Framework.Processors
{
    public interface IChangePaymentPlanProcessor
    {
        bool ChangeEFTPaymentPlan(string PolicyNumber, DateTime effectiveDate);

        bool ChangeCCPaymentPlan(string PolicyNumber, DateTime effectiveDate, string ccLast4, string cardExpire, string cardType, int deductionDay);
    }
}
