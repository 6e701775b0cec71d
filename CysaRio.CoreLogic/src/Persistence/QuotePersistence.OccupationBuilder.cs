/*
 * Maps one DataRow onto an IOccupation instance obtained from the service locator, copying each
 * column only when the row's IsNullOrMissing check returns false for it. Columns that fail that
 * check leave the instance's property untouched, so the registered type's defaults show through.
 */
using System.Data;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework;
using static CysaRio.Helpers.ObjectExtensions;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual IOccupation BuildOccupation(DataRow row)
        {
            var occupation = ServiceLocator.Instance().GetService<IOccupation>();
            // The first eight columns are read through this dynamic view, so conversion to each
            // property's type is resolved at run time rather than compile time.
            dynamic data = row.AsDynamic();

            if (!row.IsNullOrMissing("OccupationId")) occupation.OccupationId = data.OccupationId;
            if (!row.IsNullOrMissing("DriverId")) occupation.DriverId = data.DriverId;
            if (!row.IsNullOrMissing("CategoryId")) occupation.CategoryId = data.CategoryId;
            if (!row.IsNullOrMissing("SubCategoryId")) occupation.SubCategoryId = data.SubCategoryId;
            if (!row.IsNullOrMissing("EmployerName")) occupation.EmployerName = data.EmployerName;
            if (!row.IsNullOrMissing("IsDeleted")) occupation.IsDeleted = data.IsDeleted;
            if (!row.IsNullOrMissing("DateAdded")) occupation.DateAdded = data.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) occupation.LastModified = data.LastModified;
            // Address columns use the typed Field<string> accessor instead, which throws
            // InvalidCastException if a column holds a non-string value.
            if (!row.IsNullOrMissing("Address1")) occupation.Address1 = row.Field<string>("Address1");
            if (!row.IsNullOrMissing("Address2")) occupation.Address2 = row.Field<string>("Address2");
            if (!row.IsNullOrMissing("City")) occupation.City = row.Field<string>("City");
            if (!row.IsNullOrMissing("County")) occupation.County = row.Field<string>("County");
            if (!row.IsNullOrMissing("State")) occupation.State = row.Field<string>("State");
            if (!row.IsNullOrMissing("PostalCode")) occupation.PostalCode = row.Field<string>("PostalCode");
            if (!row.IsNullOrMissing("ZipFour")) occupation.ZipFour = row.Field<string>("ZipFour");

            // A row where every column is skipped still returns a fresh instance rather than null.
            return occupation;
        }
    }
}
