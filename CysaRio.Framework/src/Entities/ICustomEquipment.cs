namespace CysaRio.Framework.Entities
{
    using System;

    /// <summary>
    /// Equipment added to a vehicle beyond its factory build.
    /// </summary>
    public interface ICustomEquipment
    {
        int CustomEquipmentId { get; set; }
        int VehicleId { get; set; }
        string ItemDescription { get; set; }
        decimal ItemValue { get; set; }
        bool IsDeleted { get; set; }
        string Uuid { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
