/*
 * Maps one DataRow onto a bank account object obtained from the service locator. Only columns that
 * are present and non-null are copied, and any other property keeps whatever value the new object
 * starts with.
 */
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework;
using CysaRio.Helpers;
using System.Data;

namespace CysaRio.CoreLogic.Persistence
{
	public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
	{
		public virtual IBankAccount BuildEFTAccount(DataRow row)
		{
			// The dynamic view lets each column be read by property name, with conversion to the
			// target property's type resolved at runtime.
			dynamic dRow = row.AsDynamic();
			IBankAccount result = ServiceLocator.Instance().GetService<IBankAccount>();

			// Each column is checked separately, so a query selecting only some columns still
			// maps. For example, a row without Token leaves Token untouched.
			if (!row.IsNullOrMissing("BankAccountId")) result.BankAccountId = dRow.BankAccountId;
			if (!row.IsNullOrMissing("QuoteId")) result.QuoteId = dRow.QuoteId;
			if (!row.IsNullOrMissing("NameOnAccount")) result.NameOnAccount = dRow.NameOnAccount;
			if (!row.IsNullOrMissing("RoutingNumber")) result.RoutingNumber = dRow.RoutingNumber;
			if (!row.IsNullOrMissing("AccountNumber")) result.AccountNumber = dRow.AccountNumber;
			if (!row.IsNullOrMissing("LastModified")) result.LastModified = dRow.LastModified;
			if (!row.IsNullOrMissing("DateAdded")) result.DateAdded = dRow.DateAdded;
			if (!row.IsNullOrMissing("Token")) result.Token = dRow.Token;
			if (!row.IsNullOrMissing("CCLastFourDigits")) result.CCLastFourDigits = dRow.CCLastFourDigits;
			if (!row.IsNullOrMissing("CCExpirationDate")) result.CCExpirationDate = dRow.CCExpirationDate;
			if (!row.IsNullOrMissing("CardType")) result.CardType = dRow.CardType;
			
			// The object is returned even when no listed column matched.
			return result;
		}
	}
}
