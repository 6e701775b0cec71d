namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Billing state of an issued policy. Payments is read-only; callers add to the list.
    /// </summary>
    public interface IBillingSummary
    {
        List<IPayment> Payments { get; }
        decimal NextPaymentAmount { get; set; }
        DateTime NextPaymentDueDate { get; set; }
        decimal PaidToDate { get; set; }
        decimal AmountToReinstate { get; set; }
        decimal AmountToRenew { get; set; }
        decimal Balance { get; set; }
        DateTime DueDate { get; set; }
        List<IPayment> ScheduledInstallments { get; set; }
    }
}
