/*
 * Stores one payment account for a quote, keyed by QuoteId. It holds bank details (name, account
 * and routing number), card details (last four digits, expiry, card type) and a Token. It has no
 * behaviour, only virtual settable properties.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class EFTBankAccount : IBankAccount
  {
    public virtual int BankAccountId { get; set; }
    public virtual int QuoteId { get; set; }
    public virtual string NameOnAccount { get; set; }
    public virtual string AccountNumber { get; set; }
    public virtual string RoutingNumber { get; set; }
    public virtual string Token { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }
    public virtual string CCLastFourDigits { get; set; }
    public virtual string CCExpirationDate { get; set; }
    public virtual string CardType { get; set; }
  }
}
