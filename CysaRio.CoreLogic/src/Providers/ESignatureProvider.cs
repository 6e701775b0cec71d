/*
 * Reads and writes electronic signature records through two stored procedures, using the command
 * helpers inherited from SimpleAccess against the connection string set in the constructor.
 */
using CysaRio.Framework.Providers;
using System;
using System.Data;
using System.Data.SqlClient;

namespace CysaRio.CoreLogic.Providers {
    public class ESignatureProvider : SimpleAccess, IESignatureProvider {
        public ESignatureProvider(string connectionString)
            : base() {
            ConnectionString = connectionString;
        }

        public virtual DataTable GetSignatures(int quoteId) {
            using (var sql = NewSproc("Portal.SelectESignaturesByQuoteId")) {
                // A zero or negative quoteId adds no @QuoteId parameter at all, so the procedure
                // runs without it and its own handling of a missing id applies.
                if (quoteId > 0) AddParameter(sql, "@QuoteId", SqlDbType.Int, quoteId);
                return FillTable(sql);
            }
        }

        public virtual int InsertESignature(int quoteId, string key, string signature, string ipAddress, DateTimeOffset signedOn) {
            using (var sql = NewSproc("Portal.InsertESignature")) {
                AddParameter(sql, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(sql, "@Key", SqlDbType.VarChar, key);
                AddParameter(sql, "@Signature", SqlDbType.VarChar, signature);
                AddParameter(sql, "@IPAddress", SqlDbType.VarChar, ipAddress);
                AddParameter(sql, "@SignedOn", SqlDbType.DateTimeOffset, signedOn);

                // The single value the procedure returns is read as an int and handed back to the
                // caller.
                return ExecuteScalar<int>(sql);
            }
        }
    }
}
