/*
 * Records one electronic signature on a quote, with the key, the signature text, the IP address
 * and an offset-aware signing time.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IESignature
    {
        int ESignatureId { get; set; }
        int QuoteId { get; set; }
        string Key { get; set; }
        string Signature { get; set; }
        string IPAddress { get; set; }
        DateTimeOffset SignedOn { get; set; }
    }
}
