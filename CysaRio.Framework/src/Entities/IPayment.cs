/*
 * Records one payment attempt on a quote: method, decimal amount, remote address, tokens for
 * recurring use, a note and a success flag.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IPayment
    {
        int PaymentId { get; set; }
        int QuoteId { get; set; }
        int PaymentMethodId { get; set; }
        decimal Amount { get; set; }
        string RemoteAddress { get; set; }
        DateTimeOffset Processed { get; set; }
        string Token { get; set; }
        string ReccuringToken { get; set; }
        int ReccuringMethod { get; set; }
        string Note { get; set; }
        bool Success { get; set; }
        /// <summary>
        /// DateAdded is nullable here, but LastModified is not.
        /// </summary>
        DateTime? DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
