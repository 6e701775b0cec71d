/*
 * Carries quote search criteria: quote id, insured name, start date, producer code, an endorsement
 * flag and an int FromDate.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IQuoteSearchRequest
    {
        int QuoteId { get; set; }
        string InsuredFirstName { get; set; }
        string InsuredLastName { get; set; }
        DateTime QuoteStarted { get; set; }
        string ProducerCode { get; set; }
        bool IsEndorsement { get; set; }
        int FromDate { get; set; }
    }
}
