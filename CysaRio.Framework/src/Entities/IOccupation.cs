/*
 * Describes a driver's occupation. It extends IAddressable and adds category and subcategory ids,
 * the employer name and a soft-delete flag.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IOccupation : IAddressable
    {
        int OccupationId { get; set; }
        int DriverId { get; set; }
        int CategoryId { get; set; }
        int SubCategoryId { get; set; }
        string EmployerName { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
