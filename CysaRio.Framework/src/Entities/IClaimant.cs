namespace CysaRio.Framework.Entities
{
    using System;

    /// <summary>
    /// Person on a claim. The add date is spelled DateAded, as its column is.
    /// </summary>
    public interface IClaimant : IPerson
    {
        int ClaimantId { get; set; }
        int ClaimId { get; set; }
        string Uuid { get; set; }
        int DriverNumber { get; set; }
        string DriverAction { get; set; }
        ILicense LicenseInfo { get; set; }
        DateTime DateAded { get; set; }
        DateTime LastModified { get; set; }
        bool IsDeleted { get; set; }
    }
}
