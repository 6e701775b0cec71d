/*
 * Declares access to issued policies, keyed mostly by policy number. It covers loading a policy as
 * an IQuote, billing summaries, applying cash, file attachments and EFT details.
 */
using CysaRio.Framework.Entities;
using CysaRio.Framework.Enums;
using System;

namespace CysaRio.Framework.Persistence
{
    public interface IPolicySystemPersistence
    {
        /// <summary>
        /// fromCache defaults to true in this overload, but the id overload requires it.
        /// </summary>
        IQuote GetPolicy(string policyNumber, bool fromCache = true);

        IQuote GetPolicy(int policyId, int policyImageNumber, bool fromCache);

        IBillingSummary GetBillingSummary(int policyId);

        IBillingSummary GetBillingSummary(string policyNumber);

        void ApplyCash(string policyNumber, decimal amount, DateTime paymentDate, PaymentMethods method, string checkNumber = "");

        int AttachFile(string policyNumber, string fileDescription, string fileName, byte[] fileData);

        byte[] GetAttachment(int attachmentId);

        IEftInformation LoadEFTInformation(string PolicyNumber);
    }
}
