/*
 * Turns one DataRow into an IClaimPayment by copying each claim-payment column onto the matching
 * property, skipping any column the helper reports as null or missing. Properties whose columns
 * are skipped keep whatever value the object came with.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using System.Data;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        
        public virtual IClaimPayment BuildClaimPayment(DataRow row)
        {
            // Reading through the dynamic view binds each member access at runtime, so each column
            // value is converted to its property's type only when assigned.
            dynamic dataRow = row.AsDynamic();
            // The concrete claim-payment type comes from the service locator's registration.
            IClaimPayment returnValue = ServiceLocator.Instance().GetService<IClaimPayment>();
            
			// Every column has its own guard, so a query selecting only some columns still builds
			// an object.
			if (!row.IsNullOrMissing("ClaimPaymentId"))
            {
                returnValue.ClaimPaymentId = dataRow.ClaimPaymentId;
            }
			if (!row.IsNullOrMissing("ClaimId"))
            {
                returnValue.ClaimId = dataRow.ClaimId;
            }
			if (!row.IsNullOrMissing("AmountPaid"))
            {
                returnValue.AmountPaid = dataRow.AmountPaid;
            }
			if (!row.IsNullOrMissing("Disposition"))
            {
                returnValue.Disposition = dataRow.Disposition;
            }
			if (!row.IsNullOrMissing("ClaimType"))
            {
                returnValue.ClaimType = dataRow.ClaimType;
            }
			if (!row.IsNullOrMissing("IsDeleted"))
            {
                returnValue.IsDeleted = dataRow.IsDeleted;
            }
			if (!row.IsNullOrMissing("Uuid"))
            {
                returnValue.Uuid = dataRow.Uuid;
            }
			if (!row.IsNullOrMissing("DateAdded"))
            {
                returnValue.DateAdded = dataRow.DateAdded;
            }

			if (!row.IsNullOrMissing("LastModified"))
            {
                returnValue.LastModified = dataRow.LastModified;
            }
            
            return returnValue;
        }
    }
}
