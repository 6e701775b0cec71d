/*
 * Describes a numbered location on a quote. It extends IAddressable and adds verification and
 * geocode hashes, a verification override flag and offset-aware timestamps.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface ILocation: IAddressable
    {
        int LocationId { get; set; }
        int LocationNumber { get; set; }
        int QuoteId { get; set; }
        bool IsDeleted { get; set; }
        string VerifiedHash { get; set; }
        string GeoCodeHash { get; set; }
        string Uuid { get; set; }
        DateTimeOffset DateAdded { get; set; }
        DateTimeOffset LastModified { get; set; }
        bool VerificationOverride { get; set; }
}
}
