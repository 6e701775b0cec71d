/*
 * Describes a quote's payment plan: down payment, monthly payment, payment count, premium and fee
 * totals, an EFT flag and its list of IInstallment.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    public interface IPaymentPlan
    {
        int PaymentPlanId { get; set; }
        int QuoteId { get; set; }
        int PaymentPlanListId { get; set; }
        decimal DownPaymentAmount { get; set; }
        decimal MonthlyPayment { get; set; }
        /// <summary>
        /// Nothing here ties NumberOfPayments to the number of items in Installments.
        /// </summary>
        int NumberOfPayments { get; set; }
        decimal TotalPremium { get; set; }
        decimal TotalFees { get; set; }
        int DownPaymentId { get; set; }
        bool IsEft { get; set; }
        bool IsDeleted { get; set; }
        List<IInstallment> Installments { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        string PlanDescription { get; set; }
    }
}
