/*
 * Stores e-signature entities, returning an int, and reads back the list of signatures recorded
 * for one quote id.
 */
using CysaRio.Framework.Entities;
using System.Collections.Generic;

namespace CysaRio.Framework.Persistence
{
    public interface IESignaturePersistence
    {
        int InsertESignature(IESignature signature);

        List<IESignature> GetSignatures(int quoteId);
    }
}
