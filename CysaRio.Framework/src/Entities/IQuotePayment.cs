/*
 * Records a processed payment on a quote, with method, decimal amount, token, note, success flag
 * and remote address.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IQuotePayment
    {
        int PaymentId { get; set; }
        int QuoteId { get; set; }
        int PaymentMethodId { get; set; }
        decimal Amount { get; set; }
        /// <summary>
        /// DateProcessed is a plain DateTime, while IPayment uses an offset-aware Processed.
        /// </summary>
        DateTime DateProcessed { get; set; }
        string Token { get; set; }
        string Note { get; set; }
        bool Success { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        string RemoteAddress { get; set; }
    }
}
