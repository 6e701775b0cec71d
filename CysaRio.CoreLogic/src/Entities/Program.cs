/*
 * Names a program, identified by ProgramId. It has no logic.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class Program : IProgram
  {
    public virtual int ProgramId { get; set; }
    public virtual string ProgramName { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }
  }
}
