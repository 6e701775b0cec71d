/*
 * Records a quote's prior insurance: carrier name, BI and PD limits as strings, lapse days,
 * expiration date and a soft-delete flag.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IPriorInsurance
    {
        int PriorInsuranceId { get; set; }
        int QuoteId { get; set; }
        string CarrierName { get; set; }
        string BiLimit { get; set; }
        string PdLimit { get; set; }
        int LapseDays { get; set; }
        bool IsDeleted { get; set; }
        DateTime ExpirationDate { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
