namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Person found by a report who may have to be added to the quote as a driver.
    /// </summary>
    public interface IAdditionalDriver : IPerson
    {
        int AdditionalDriverId { get; set; }
        int QuoteId { get; set; }
        string Action { get; set; }
        string Match { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        ILicense LicenseInfo { get; set; }
        List<IViolation> Violations { get; set; }
    }
}
