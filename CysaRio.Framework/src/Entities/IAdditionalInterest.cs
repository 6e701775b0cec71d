namespace CysaRio.Framework.Entities
{
    using System;

    /// <summary>
    /// Lienholder or other party with an interest in a vehicle, at its own address.
    /// </summary>
    public interface IAdditionalInterest : IAddressable
    {
        int AdditionalInterestId { get; set; }
        int VehicleId { get; set; }
        int ListId { get; set; }
        int InterestTypeId { get; set; }
        bool IsDeleted { get; set; }
        string Uuid { get; set; }
        string Name { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        int DiamondId { get; set; }
    }
}
