/*
 * Stores one address on a quote, with its geocode (latitude and longitude), verification hashes,
 * ZIP+4 and a Uuid. LocationNumber orders it within the quote. Unlike most entities, its
 * timestamps are DateTimeOffset. SameAddress compares the address to any IAddressable.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class Location : ILocation
  {
    public virtual int LocationId { get; set; }
    public virtual int LocationNumber { get; set; }
    public virtual int QuoteId { get; set; }
    public virtual string Address1 { get; set; }
    public virtual string Address2 { get; set; }
    public virtual string City { get; set; }
    public virtual string County { get; set; }
    public virtual string State { get; set; }
    public virtual string PostalCode { get; set; }
    public virtual bool IsDeleted { get; set; }
    public virtual string VerifiedHash { get; set; }
    public virtual double Longitude { get; set; }
    public virtual double Latitude { get; set; }
    public virtual string GeoCodeHash { get; set; }
    public virtual string Uuid { get; set; }
    public virtual DateTimeOffset DateAdded { get; set; }
    public virtual DateTimeOffset LastModified { get; set; }
    public virtual bool VerificationOverride { get; set; }
    public virtual string ZipFour {  get; set; }

    /// <summary>
    /// Compares only Address1, City and State, each case-insensitively under the current culture.
    /// PostalCode uses a case-sensitive ordinal match. Address2, County and ZipFour are ignored, so
    /// "1 Main St" against "1 MAIN ST" with the same city, state and postal code counts as a match.
    /// This instance's four compared fields and address2 must be non-null, or the call throws. A
    /// null field on address2 just yields false.
    /// </summary>
    public virtual bool SameAddress(IAddressable address2)
    {
      return (Address1.Equals(address2.Address1, StringComparison.CurrentCultureIgnoreCase) &&
        City.Equals(address2.City,  StringComparison.CurrentCultureIgnoreCase) &&
        State.Equals(address2.State,  StringComparison.CurrentCultureIgnoreCase) &&
        PostalCode.Equals(address2.PostalCode));
    }
  }
}
