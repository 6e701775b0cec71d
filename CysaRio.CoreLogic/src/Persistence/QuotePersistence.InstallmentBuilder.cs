/*
 * Turns one database row into an installment object for the quote persistence layer. An
 * IInstallment is obtained from the service locator, and each known column is copied onto it only
 * when the row check for that column passes. Properties whose columns fail the check keep whatever
 * value the resolved instance already holds.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using System.Data;
using System.Data.SqlClient;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual IInstallment BuildInstallment(DataRow row)
        {
            dynamic data = row.AsDynamic();
            // The concrete type and starting values come from whatever is registered for
            // IInstallment.
            IInstallment installment = ServiceLocator.Instance().GetService<IInstallment>();
            if (!row.IsNullOrMissing("InstallmentId"))
            {
                // Dynamic access binds at runtime, so a column type that cannot convert to the
                // property throws here rather than at compile time.
                installment.InstallmentId = data.InstallmentId;
            }
            if (!row.IsNullOrMissing("PaymentPlanId"))
            {
                installment.PaymentPlanId = data.PaymentPlanId;
            }
            if (!row.IsNullOrMissing("Number"))
            {
                installment.Number = data.Number;
            }
            if (!row.IsNullOrMissing("DueDate"))
            {
                installment.DueDate = data.DueDate;
            }
            if (!row.IsNullOrMissing("ChargedPremium"))
            {
                installment.ChargedPremium = data.ChargedPremium;
            }
            if (!row.IsNullOrMissing("Paid"))
            {
                installment.Paid = data.Paid;
            }
            if (!row.IsNullOrMissing("IsDeleted"))
            {
                installment.IsDeleted = data.IsDeleted;
            }
            if (!row.IsNullOrMissing("DateAdded"))
            {
                installment.DateAdded = data.DateAdded;
            }
            if (!row.IsNullOrMissing("LastModified"))
            {
                installment.LastModified = data.LastModified;
            }
            // The instance is returned even if no column matched.
            return installment;
        }
    }
}
