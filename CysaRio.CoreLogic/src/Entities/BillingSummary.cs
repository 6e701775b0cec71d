/*
 * Holds a policy's billing figures together with its payment and installment lists.
 */
using CysaRio.Framework.Entities;
using System.Collections.Generic;
using System;

namespace CysaRio.CoreLogic.Entities
{
	public class BillingSummary : IBillingSummary
	{
		/// <summary>
		/// Backed by a readonly field created with the object, so this list is never null and
		/// cannot be replaced, though items can be added or removed.
		/// </summary>
		public List<IPayment> Payments => payments;

		public decimal NextPaymentAmount { get; set; }

		public DateTime NextPaymentDueDate { get; set; }

		public decimal PaidToDate { get; set; }

		public decimal AmountToReinstate { get; set; }

		public decimal AmountToRenew { get; set; }

		public decimal Balance { get; set; }

		public DateTime DueDate { get; set; }

		/// <summary>
		/// Settable, unlike Payments, and null until assigned.
		/// </summary>
		public List<IPayment> ScheduledInstallments { get; set; }

		readonly List<IPayment> payments = new List<IPayment>();
	}
}
