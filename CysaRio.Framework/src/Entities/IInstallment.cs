/*
 * Describes one numbered installment of a payment plan, with its due date, charged premium and
 * amount paid. The installment's fees are a list of IFee.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    public interface IInstallment
    {
        int InstallmentId { get; set; }
        int PaymentPlanId { get; set; }
        int Number { get; set; }
        DateTime DueDate { get; set; }
        decimal ChargedPremium { get; set; }
        decimal Paid { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }

        List<IFee> Fees { get; set; }
    }
}
