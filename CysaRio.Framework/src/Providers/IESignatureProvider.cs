/*
 * Records one signature for a quote with a key, an IP address and a signing time, returning an
 * int. GetSignatures returns a quote's signatures as a DataTable.
 */
using System;
using System.Data;

namespace CysaRio.Framework.Providers
{
    public interface IESignatureProvider
    {
        int InsertESignature(int quoteId, string key, string signature, string ipAddress, DateTimeOffset signedOn);

        DataTable GetSignatures(int quoteId);
    }
}
