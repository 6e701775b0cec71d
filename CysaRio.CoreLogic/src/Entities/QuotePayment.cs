/*
 * Records a payment taken on a quote: method, amount, processing time, token, note, success flag
 * and client address. Unlike Payment, its processing time is a plain DateTime.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class QuotePayment : IQuotePayment
  {
    public virtual int PaymentId { get; set; }
    public virtual int QuoteId { get; set; }
    public virtual int PaymentMethodId { get; set; }
    public virtual decimal Amount { get; set; }
    public virtual DateTime DateProcessed { get; set; }
    public virtual string Token { get; set; }
    public virtual string Note { get; set; }
    public virtual bool Success { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }
    public virtual string RemoteAddress { get; set; }
  }
}
