/*
 * Turns data rows into attachment and existing-damage objects, and loads one quote by numeric id
 * or by request id. Each builder takes a new instance from the service locator and copies only the
 * columns that are present and non-null, so other properties keep that instance's defaults. The
 * two quote lookups ask Layer for a table and return null when IsNullOrEmpty holds for it;
 * otherwise they build the quote from its first row.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;
using CysaRio.Helpers;
using System.Data;
using System.Data.SqlClient;





namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {

        public virtual IAttachment BuildAttachments(DataRow row)
        {
            // Values read through the dynamic view are converted to the property types at run
            // time, so a column of an unexpected type fails here rather than at compile time.
            dynamic dr = row.AsDynamic();
            // Asking the locator for each row keeps the concrete attachment type replaceable.
            IAttachment attachment = ServiceLocator.Instance().GetService<IAttachment>();
            if (!row.IsNullOrMissing("AttachmentId")) attachment.AttachmentId = dr.AttachmentId;
            if (!row.IsNullOrMissing("QuoteId")) attachment.QuoteId = dr.QuoteId;
            if (!row.IsNullOrMissing("FileName")) attachment.FileName = dr.FileName;
            if (!row.IsNullOrMissing("FileSize")) attachment.FileSize = dr.FileSize;
            if (!row.IsNullOrMissing("Url")) attachment.Url = dr.Url;
            if (!row.IsNullOrMissing("DateAdded")) attachment.DateAdded = dr.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) attachment.LastModified = dr.LastModified;
            if (!row.IsNullOrMissing("IsDeleted")) attachment.IsDeleted = dr.IsDeleted;
            return attachment;
        }
        public virtual IExistingDamage BuildExistingDamage(DataRow row)
        {
            dynamic dr = row.AsDynamic();
            IExistingDamage damage = ServiceLocator.Instance().GetService<IExistingDamage>();
            if (!row.IsNullOrMissing("ExistingDamageId")) damage.ExistingDamageId = dr.ExistingDamageId;
            if (!row.IsNullOrMissing("VehicleId")) damage.VehicleId = dr.VehicleId;
            if (!row.IsNullOrMissing("DamageEstimate")) damage.DamageEstimate = dr.DamageEstimate;
            if (!row.IsNullOrMissing("DamageDescription")) damage.DamageDescription = dr.DamageDescription;
            if (!row.IsNullOrMissing("IsDeleted")) damage.IsDeleted = dr.IsDeleted;
            if (!row.IsNullOrMissing("DateAdded")) damage.DateAdded = dr.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) damage.LastModified = dr.LastModified;
            return damage;
        }
        public virtual IQuote SelectQuoteById(int quoteId)
        {

            DataTable dt = Layer.SelectQuoteById(quoteId);
            if (dt.IsNullOrEmpty()) return null;
            // Only the first row is built; any further matching rows are ignored.
            return this.BuildQuote(dt.Rows[0]);
        }
        public virtual IQuote SelectQuoteByRequestId(string requestId)
        {

            // A request id with no match yields null, as an unknown numeric id does above.
            DataTable dt = Layer.SelectQuoteByRequestId(requestId);
            if (dt.IsNullOrEmpty()) return null;
            return this.BuildQuote(dt.Rows[0]);
        }

    }
}
