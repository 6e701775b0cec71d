namespace CysaRio.Framework.Entities
{
    using System;

    /// <summary>
    /// Account paying a quote: bank account fields or, for a card, its last four digits and
    /// expiry.
    /// </summary>
    public interface IBankAccount
    {
        int BankAccountId { get; set; }
        int QuoteId { get; set; }
        string NameOnAccount { get; set; }
        string AccountNumber { get; set; }
        string RoutingNumber { get; set; }
        string Token { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        string CCLastFourDigits { get; set; }
        string CCExpirationDate { get; set; }
        string CardType { get; set; }
    }
}
