namespace CysaRio.Framework.Entities
{
    /// <summary>
    /// Postal address with geocode; locations, occupations, offices and additional interests carry
    /// one.
    /// </summary>
    public interface IAddressable
    {
        string Address1 { get; set; }
        string Address2 { get; set; }
        string City { get; set; }
        string County { get; set; }
        string State { get; set; }
        string PostalCode { get; set; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        string ZipFour { get; set; }
        /// <summary>
        /// Which fields are compared, and how, is up to the implementer.
        /// </summary>
        bool SameAddress(IAddressable address2);
    }
}
