/*
 * Turns one database row into a quote object. A new quote is resolved from the service locator,
 * and each column that is present and non-null is copied onto it. Columns that are absent or null
 * leave that property at whatever value the resolved instance already holds. Some columns are read
 * through a dynamic view of the row and others through typed Field<T> reads. The three date-offset
 * columns are converted to program time using ProgramId, so ProgramId has to be copied before
 * them.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using CysaRio.Framework.Extensions;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Each call resolves and fills its own quote instance. A row that has none of these
        /// columns comes back with nothing copied onto it. The method is virtual, so a subclass can
        /// override the whole mapping.
        /// </summary>
        public virtual IQuote BuildQuote(DataRow row)
        {
            var result = ServiceLocator.Instance().GetService<IQuote>();
            // Assignments that read from this dynamic view are bound at run time. A value that
            // cannot be converted to the property's type fails only when that line runs, not when
            // the code is compiled.
            dynamic data = row.AsDynamic();

            if (!row.IsNullOrMissing("QuoteId"))
                result.QuoteId = data.QuoteId;

            if (!row.IsNullOrMissing("QuoteTypeId"))
                result.QuoteTypeId = data.QuoteTypeId;

            if (!row.IsNullOrMissing("BinderNumber"))
                result.BinderNumber = data.BinderNumber;

            if (!row.IsNullOrMissing("QuoteStatusId"))
                result.QuoteStatusId = data.QuoteStatusId;

            // Field<int> unboxes the stored value, so the column must really hold an int. A long
            // or decimal column would throw here rather than be converted.
            if (!row.IsNullOrMissing("WorkflowId"))
                result.WorkflowId = row.Field<int>("WorkflowId");

            if (!row.IsNullOrMissing("ProgramId"))
                result.ProgramId = row.Field<int>("ProgramId");

            if (!row.IsNullOrMissing("ProgramVersionId"))
                result.ProgramVersionId = row.Field<int>("ProgramVersionId");

            if (!row.IsNullOrMissing("Term"))
                result.Term = row.Field<int>("Term");

            // ToProgramTime is passed result.ProgramId, so this line must stay after the ProgramId
            // assignment. If the row has no usable ProgramId, the conversion gets whatever
            // ProgramId the new quote started with.
            if (!row.IsNullOrMissing("EffectiveDate"))
                result.EffectiveDate = row.Field<DateTimeOffset>("EffectiveDate").ToProgramTime(result.ProgramId);

            if (!row.IsNullOrMissing("InputBy"))
                result.InputBy = row.Field<string>("InputBy");

            if (!row.IsNullOrMissing("DocumentOptionId"))
                result.DocumentOptionId = row.Field<int>("DocumentOptionId");

            if (!row.IsNullOrMissing("GaragingAddress"))
                result.GaragingAddress = row.Field<int>("GaragingAddress");

            if (!row.IsNullOrMissing("MailingAddress"))
                result.MailingAddress = row.Field<int>("MailingAddress");

            if (!row.IsNullOrMissing("IsMotorClub"))
                result.IsMotorClub = row.Field<bool>("IsMotorClub");

            if (!row.IsNullOrMissing("RemoteAddress"))
                result.RemoteAddress = row.Field<string>("RemoteAddress");

            if (!row.IsNullOrMissing("PaymentLogId"))
                result.PaymentLogId = row.Field<int>("PaymentLogId");

            // DateAdded and LastModified are read as plain DateTime values and are not converted
            // to program time, unlike the DateTimeOffset columns.
            if (!row.IsNullOrMissing("DateAdded"))
                result.DateAdded = row.Field<DateTime>("DateAdded");

            if (!row.IsNullOrMissing("LastModified"))
                result.LastModified = row.Field<DateTime>("LastModified");

            if (!row.IsNullOrMissing("AgencyId"))
                result.AgencyId = row.Field<int>("AgencyId");

            if (!row.IsNullOrMissing("RequestId"))
                result.RequestId = row.Field<string>("RequestId");

            if (!row.IsNullOrMissing("OptIn"))
                result.OptIn = row.Field<bool>("OptIn");

            // This relies on the same ordering as EffectiveDate: ProgramId must already be set
            // when DateSubmitted is converted.
            if (!row.IsNullOrMissing("DateSubmitted"))
                result.DateSubmitted = row.Field<DateTimeOffset>("DateSubmitted").ToProgramTime(result.ProgramId);

            if (!row.IsNullOrMissing("AgentId"))
                result.AgentId = row.Field<int>("AgentId");

            if (!row.IsNullOrMissing("ProducerCode"))
                result.ProducerCode = row.Field<string>("ProducerCode");

            if (!row.IsNullOrMissing("PolicyNumber"))
                result.PolicyNumber = row.Field<string>("PolicyNumber");

            if (!row.IsNullOrMissing("PolicyId"))
                result.PolicyId = row.Field<int>("PolicyId");

            if (!row.IsNullOrMissing("PolicyStatusId"))
                result.PolicyStatusId = row.Field<int>("PolicyStatusId");

            if (!row.IsNullOrMissing("RenewalNumber"))
                result.RenewalNumber = row.Field<int>("RenewalNumber");

            // Same conversion again; moving this line above the ProgramId assignment would change
            // which program's time is used.
            if (!row.IsNullOrMissing("TransactionEffectiveDate"))
                result.TransactionEffectiveDate = row.Field<DateTimeOffset>("TransactionEffectiveDate").ToProgramTime(result.ProgramId);

            if (!row.IsNullOrMissing("TransactionReason"))
                result.TransactionReason = row.Field<string>("TransactionReason");

            // From here to the end, values are read through the dynamic view, so each is converted
            // to its property type at run time.
            if (!row.IsNullOrMissing("IsRated"))
                result.IsRated = data.IsRated;

            if (!row.IsNullOrMissing("AgencyCode"))
                result.AgencyCode = data.AgencyCode;

            if (!row.IsNullOrMissing("AgencyOfficeCode"))
                result.AgencyOfficeCode = data.AgencyOfficeCode;

            if (!row.IsNullOrMissing("DiamondPolicyimageNumber"))
                result.DiamondPolicyImageNumber = data.DiamondPolicyImageNumber;

            if (!row.IsNullOrMissing("DiamondVersionId"))
                result.DiamondVersionId = data.DiamondVersionId;

            if (!row.IsNullOrMissing("PermissiveUse"))
                result.PermissiveUse = data.PermissiveUse;

            // Every property without a usable column keeps the value it had when the quote was
            // resolved.
            return result;
        }
    }
}
