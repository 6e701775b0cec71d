/*
 * Reads and writes electronic signature records for a quote through an IESignatureProvider that is
 * resolved from the service locator on first use. GetSignatures turns each row of the provider's
 * table into an IESignature built by BuildESignature. InsertESignature passes an entity's fields
 * to the provider and stores the returned id back on that same entity.
 */
using System.Collections.Generic;
using System.Data;
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
    public class ESignaturePersistence : AbstractPersistence, IESignaturePersistence

    {
        /// <summary>
        /// This stays null until Layer is first read, and a subclass can assign it before then so
        /// the locator is never asked.
        /// </summary>
        protected IESignatureProvider _layer = null;
        public readonly IServiceLocator Locator = ServiceLocator.Instance();

        public override string CacheKey => "ESignaturePersistence";

        public override int Minutes => 15;

        public virtual IESignatureProvider Layer
        {
            get
            {
                if (_layer == null)
                    _layer = Locator.GetService<IESignatureProvider>();

                return _layer;
            }
        }

        /// <summary>
        /// This returns null rather than an empty list when IsNullOrEmpty holds for the provider's
        /// table, so callers must check for null. Otherwise it returns one entity per row, in row
        /// order.
        /// </summary>
        public List<IESignature> GetSignatures(int quoteId)
        {
            DataTable results = Layer.GetSignatures(quoteId);

            if (results.IsNullOrEmpty())
                return null;

            List<IESignature> signatures = new List<IESignature>();

            foreach (DataRow row in results.Rows)
            {
                signatures.Add(BuildESignature(row));
            }

            return signatures;
        }

        public int InsertESignature(IESignature signature)
        {
            // The id the provider returns overwrites the caller's object, so afterwards
            // signature.ESignatureId and the return value are the same number.
            signature.ESignatureId = Layer.InsertESignature(signature.QuoteId,
                                                            signature.Key,
                                                            signature.Signature,
                                                            signature.IPAddress,
                                                            signature.SignedOn);

            return signature.ESignatureId;
        }

        /// <summary>
        /// Each row gets a fresh instance from the locator. A column that is absent or null is
        /// skipped, so that property keeps whatever value the new instance starts with.
        /// </summary>
        protected virtual IESignature BuildESignature(DataRow row)
        {
            dynamic dynamicRow = row.AsDynamic();

            IESignature item = Locator.GetService<IESignature>();

            if (!row.IsNullOrMissing("ESignatureId"))
            {
                item.ESignatureId = dynamicRow.ESignatureId;
            }

            if (!row.IsNullOrMissing("QuoteId"))
            {
                item.QuoteId = dynamicRow.QuoteId;
            }

            if (!row.IsNullOrMissing("Key"))
            {
                item.Key = dynamicRow.Key;
            }

            if (!row.IsNullOrMissing("Signature"))
            {
                item.Signature = dynamicRow.Signature;
            }

            if (!row.IsNullOrMissing("IPAddress"))
            {
                item.IPAddress = dynamicRow.IPAddress;
            }

            if (!row.IsNullOrMissing("SignedOn"))
            {
                item.SignedOn = dynamicRow.SignedOn;
            }

            return item;
        }
    }
}
