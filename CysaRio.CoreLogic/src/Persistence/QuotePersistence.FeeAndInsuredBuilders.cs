/*
 * Turns single database rows into fee and insured entities for quote persistence. Each builder
 * gets an entity from the service locator, then copies only the columns that exist and are not
 * null. A missing or null column leaves whatever value the located object already holds. Both
 * methods are virtual, and neither depends on the other.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Enums;
using CysaRio.Framework.Persistence;
using System;
using System.Data;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual IFee BuildFee(DataRow row)
        {
            var o = ServiceLocator.Instance().GetService<IFee>();
            // Reading through a dynamic view binds each assignment at run time, so a column whose
            // type does not convert to its property fails only when that line runs.
            dynamic data = row.AsDynamic();
            if (!row.IsNullOrMissing("FeeId")) o.FeeId = data.FeeId;
            if (!row.IsNullOrMissing("InstallmentId")) o.InstallmentId = data.InstallmentId;
            if (!row.IsNullOrMissing("IsDeleted")) o.IsDeleted = data.IsDeleted;
            if (!row.IsNullOrMissing("Description")) o.Description = data.Description;
            // The stored column is named Value but fills the Amount property.
            if (!row.IsNullOrMissing("Value")) o.Amount = data.Value;
            if (!row.IsNullOrMissing("DateAdded")) o.DateAdded = data.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) o.LastModified = data.LastModified;
            return o;
        }

        public virtual IInsured BuildInsured(DataRow row)
        {
            IInsured o = ServiceLocator.Instance().GetService<IInsured>();

            // Field<T> is strongly typed, so a column whose stored type differs from T, such as a
            // long InsuredId read as int, throws an InvalidCastException instead of converting.
            if (!row.IsNullOrMissing("InsuredId")) o.InsuredId = row.Field<int>("InsuredId");
            if (!row.IsNullOrMissing("QuoteId")) o.QuoteId = row.Field<int>("QuoteId");
            if (!row.IsNullOrMissing("FirstName")) o.FirstName = row.Field<string>("FirstName");
            if (!row.IsNullOrMissing("MiddleName")) o.MiddleName = row.Field<string>("MiddleName");
            if (!row.IsNullOrMissing("LastName")) o.LastName = row.Field<string>("LastName");
            if (!row.IsNullOrMissing("Suffix")) o.Suffix = row.Field<string>("Suffix");
            if (!row.IsNullOrMissing("CellPhone")) o.CellPhone = row.Field<string>("CellPhone");
            if (!row.IsNullOrMissing("HomePhone")) o.HomePhone = row.Field<string>("HomePhone");
            if (!row.IsNullOrMissing("WorkPhone")) o.WorkPhone = row.Field<string>("WorkPhone");
            if (!row.IsNullOrMissing("WorkExtension")) o.WorkExtension = row.Field<string>("WorkExtension");
            if (!row.IsNullOrMissing("Email")) o.Email = row.Field<string>("Email");
            if (!row.IsNullOrMissing("CustomerId")) o.CustomerId = row.Field<int>("CustomerId");
            // MailingAddress is read as an int column, not as address text.
            if (!row.IsNullOrMissing("MailingAddress")) o.MailingAddress = row.Field<int>("MailingAddress");
            if (!row.IsNullOrMissing("InsuredTypeId")) o.InsuredTypeId = row.Field<int>("InsuredTypeId");
            if (!row.IsNullOrMissing("IsDeleted")) o.IsDeleted = row.Field<bool>("IsDeleted");
            if (!row.IsNullOrMissing("DateAdded")) o.DateAdded = row.Field<DateTime>("DateAdded");
            if (!row.IsNullOrMissing("LastModified")) o.LastModified = row.Field<DateTime>("LastModified");
            if (!row.IsNullOrMissing("Uuid")) o.Uuid = row.Field<string>("Uuid");
            // TaxId goes through Decode before it is assigned; when the column is missing or null,
            // Decode is never called and TaxId keeps the located object's value.
            if (!row.IsNullOrMissing("TaxId")) o.TaxId = Decode(row.Field<string>("TaxId"));

            return o;
        }
    }
}
