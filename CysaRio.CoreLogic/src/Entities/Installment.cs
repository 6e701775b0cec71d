/*
 * Describes one scheduled payment in a plan, linked to its plan through PaymentPlanId and ordered
 * by Number. It holds the due date, the premium charged and the amount paid so far.
 */
using System;
using System.Collections.Generic;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class Installment : IInstallment
  {
    public virtual int InstallmentId { get; set; }
    public virtual int PaymentPlanId { get; set; }
    public virtual int Number { get; set; }
    public virtual DateTime DueDate { get; set; }
    public virtual decimal ChargedPremium { get; set; }
    public virtual decimal Paid { get; set; }
    public virtual bool IsDeleted { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }
    /// <summary>
    /// Nothing here initialises this list, so it is null until assigned.
    /// </summary>
    public virtual List<IFee> Fees { get; set; }
  }
}
