/*
 * Reads violations as untyped objects: all of them for a state, all for a program and program
 * version, or a single one by code and state.
 */
using System.Collections.Generic;

namespace CysaRio.Framework.Persistence
{
    public interface IViolationPeristence
    {
        List<object> GetAllViolations(string state);

        List<object> GetAllViolations(int programId, int programVersionId);

        object GetViolation(string code, string state);
    }
}
