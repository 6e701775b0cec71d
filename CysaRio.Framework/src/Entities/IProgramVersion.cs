/*
 * Describes a numbered version of a program, with an offset-aware effective date and plain
 * creation and modification times.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IProgramVersion
    {
        int ProgramVersionId { get; set; }
        int ProgramId { get; set; }
        int VersionNumber { get; set; }
        DateTimeOffset EffectiveDate { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
