/*
 * Describes one fee on an installment, found through InstallmentId, with a decimal amount, a
 * description and a soft-delete flag.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IFee
    {
        int FeeId { get; set; }
        int InstallmentId { get; set; }
        bool IsDeleted { get; set; }
        string Description { get; set; }
        decimal Amount { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
