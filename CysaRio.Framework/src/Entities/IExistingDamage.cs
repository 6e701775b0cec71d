/*
 * Records prior damage on a vehicle, found through VehicleId, with a whole-number estimate, a
 * description and a soft-delete flag.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IExistingDamage
    {
        int ExistingDamageId { get; set; }
        int VehicleId { get; set; }
        int DamageEstimate { get; set; }
        string DamageDescription { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
