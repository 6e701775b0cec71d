/*
 * Names a program by id, with creation and modification times.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IProgram
    {
        int ProgramId { get; set; }
        string ProgramName { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
