/*
 * Logs one payment with its amount, method id, tokens, success flag and processed time, returning
 * an int. GetPaymentById returns the logged payment as a DataTable.
 */
using System;
using System.Data;

namespace CysaRio.Framework.Providers
{
    public interface IPaymentLogProvider
    {
        int SavePayment(int quoteId, int paymentMethodId, decimal amount, string remoteAddress, DateTimeOffset processed, string token, string note, bool success, string reoccuringToken, int reoccuringMethod);

        DataTable GetPaymentById(int paymentId);
    }
}
