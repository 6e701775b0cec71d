/*
 * Builds a third-party report entity from one data row, copying each known column only when the
 * row has it and its value is not null, so missing or null columns keep whatever value the entity
 * already had.
 */
#region using

using System.Data;
using System.Data.SqlClient;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using CysaRio.Framework;

#endregion using

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        #region build

        public virtual IThirdPartyReport BuildThirdPartyReport(DataRow row)
        {
            // Members of this dynamic view are resolved at run time, so each assignment below is
            // bound by column name rather than checked at compile time.
            dynamic d = row.AsDynamic();
            // The entity comes from the service locator, so the implementation registered for
            // IThirdPartyReport is what gets filled.
            var ret = ServiceLocator.Instance().GetService<IThirdPartyReport>();
            if (!row.IsNullOrMissing("ThirdPartyReportId"))
            {
                ret.ThirdPartyReportId = d.ThirdPartyReportId;
            }
            if (!row.IsNullOrMissing("QuoteId"))
            {
                ret.QuoteId = d.QuoteId;
            }
            if (!row.IsNullOrMissing("DateOrdered"))
            {
                ret.DateOrdered = d.DateOrdered;
            }
            if (!row.IsNullOrMissing("HistoryId"))
            {
                ret.HistoryId = d.HistoryId;
            }
            if (!row.IsNullOrMissing("SourceId"))
            {
                ret.SourceId = d.SourceId;
            }
            if (!row.IsNullOrMissing("ReportStatusId"))
            {
                ret.ReportStatusId = d.ReportStatusId;
            }
            if (!row.IsNullOrMissing("IsDeleted"))
            {
                ret.IsDeleted = d.IsDeleted;
            }
            if (!row.IsNullOrMissing("ReportTypeId"))
            {
                ret.ReportTypeId = d.ReportTypeId;
            }
            // A row with none of these columns still returns an entity, with no properties set
            // here.
            return ret;
        }
#endregion build

    }
}
