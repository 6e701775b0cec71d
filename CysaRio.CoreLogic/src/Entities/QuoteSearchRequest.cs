/*
 * Carries the criteria for finding quotes: id, insured first and last name, start date, producer
 * code, an endorsement flag and FromDate. None of its members is virtual.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class QuoteSearchRequest : IQuoteSearchRequest
  {
        public int QuoteId { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredLastName { get; set; }
        public DateTime QuoteStarted { get; set; }
        public string ProducerCode { get; set; }
        public bool IsEndorsement { get; set; }
        public int FromDate { get; set; }
    }
}
