namespace CysaRio.Framework.Entities
{
    using System;

    /// <summary>
    /// Amount paid on a claim, by claim type.
    /// </summary>
    public interface IClaimPayment
    {
        int ClaimPaymentId { get; set; }
        int ClaimId { get; set; }
        decimal AmountPaid { get; set; }
        string Disposition { get; set; }
        string ClaimType { get; set; }
        bool IsDeleted { get; set; }
        string Uuid { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
