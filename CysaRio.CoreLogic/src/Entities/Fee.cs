/*
 * Records one charge with a description and decimal amount, attached to an installment through
 * InstallmentId and soft-deleted through IsDeleted. It has no logic.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class Fee : IFee
  {
    public virtual int FeeId { get; set; }
    public virtual int InstallmentId { get; set; }
    public virtual bool IsDeleted { get; set; }
    public virtual string Description { get; set; }
    public virtual decimal Amount { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }
  }
}
