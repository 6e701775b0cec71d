/*
 * Turns one DataRow into a PaymentPlanListItem, copying each column into the property of the same
 * name.
 */
using System;
using System.Data;

namespace CysaRio.CoreLogic.Entities
{
	public static class DynamicListExtender
	{
		public static PaymentPlanListItem DataRowToPaymentPlanListItem(DataRow row)
		{
			PaymentPlanListItem rc = new PaymentPlanListItem();

			// Field<T> needs every named column to exist and, for the int, bool, decimal and
			// DateTime columns, to hold no DBNull, otherwise it throws; so the row's query must
			// return all twelve columns.
			rc.PaymentPlanListId = row.Field<int>("PaymentPlanListId");
			rc.ProgramId = row.Field<int>("ProgramId");
			rc.Code = row.Field<string>("Code");
			rc.Description = row.Field<string>("Description");
			rc.IsEft = row.Field<bool>("IsEft");
			rc.NumberOfPayments = row.Field<int>("NumberOfPayments");
			rc.FirstDueDays = row.Field<int>("FirstDueDays");
			rc.DownPayment = row.Field<decimal>("DownPayment");
			rc.DateAdded = row.Field<DateTime>("DateAdded");
			rc.LastModified = row.Field<DateTime>("LastModified");
			rc.IsPaidInFull = row.Field<bool>("IsPaidInFull");
			rc.Term = row.Field<int>("Term");

			return rc;
		}
	}
}
