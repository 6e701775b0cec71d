/*
 * Maps one database row into a payment plan entity for the quote persistence layer, copying each
 * known column onto the entity only when the row has it with a non-null value.
 */
using System.Data;
using System.Data.SqlClient;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using CysaRio.Framework;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Callers can pass rows from queries that select any subset of these columns, since each
        /// one is checked before it is read.
        /// </summary>
        public virtual IPaymentPlan BuildPaymentPlan(DataRow row)
        {
            // Reading through this dynamic view means every assignment below is bound at runtime,
            // so a column type that cannot convert to its property fails only when that row is
            // mapped.
            dynamic d = row.AsDynamic();
            // The concrete entity is whatever the service locator supplies for IPaymentPlan, not a
            // type fixed here.
            IPaymentPlan entity = ServiceLocator.Instance().GetService<IPaymentPlan>();
            // A skipped column leaves that property at the located instance's own value; a row
            // holding only PaymentPlanId and QuoteId sets just those two.
            if (!row.IsNullOrMissing("PaymentPlanId"))
            {
                entity.PaymentPlanId = d.PaymentPlanId;
            }
            if (!row.IsNullOrMissing("QuoteId"))
            {
                entity.QuoteId = d.QuoteId;
            }
            if (!row.IsNullOrMissing("PaymentPlanListId"))
            {
                entity.PaymentPlanListId = d.PaymentPlanListId;
            }
            if (!row.IsNullOrMissing("DownPaymentAmount"))
            {
                entity.DownPaymentAmount = d.DownPaymentAmount;
            }
            if (!row.IsNullOrMissing("MonthlyPayment"))
            {
                entity.MonthlyPayment = d.MonthlyPayment;
            }
            if (!row.IsNullOrMissing("NumberOfPayments"))
            {
                entity.NumberOfPayments = d.NumberOfPayments;
            }
            if (!row.IsNullOrMissing("TotalPremium"))
            {
                entity.TotalPremium = d.TotalPremium;
            }
            if (!row.IsNullOrMissing("TotalFees"))
            {
                entity.TotalFees = d.TotalFees;
            }
            if (!row.IsNullOrMissing("IsDeleted"))
            {
                entity.IsDeleted = d.IsDeleted;
            }
            if (!row.IsNullOrMissing("DateAdded"))
            {
                entity.DateAdded = d.DateAdded;
            }
            if (!row.IsNullOrMissing("LastModified"))
            {
                entity.LastModified = d.LastModified;
            }
            if (!row.IsNullOrMissing("IsEft"))
            {
                entity.IsEft = d.IsEft;
            }
            if (!row.IsNullOrMissing("DownPaymentId"))
            {
                entity.DownPaymentId = d.DownPaymentId;
            }
            if (!row.IsNullOrMissing("PlanDescription"))
            {
                entity.PlanDescription = d.PlanDescription;
            }
            // A row with none of these columns still returns a non-null entity.
            return entity;
        }
    }
}
