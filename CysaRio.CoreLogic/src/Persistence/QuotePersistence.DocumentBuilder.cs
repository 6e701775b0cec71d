/*
 * Maps one DataRow of quote document data onto an IDocument from the service locator, copying each
 * of ten columns only where the row has a usable value.
 */
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using System;
using System.Data.SqlClient;
using System.Data;
using CysaRio.Framework;

namespace CysaRio.CoreLogic.Persistence
{
    /// <summary>
    /// Quote Persistence
    /// </summary>
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// The row is checked through IsNullOrMissing and read through a dynamic view for the
        /// values.
        /// </summary>
        public virtual IDocument BuildDocuments(DataRow row)
        {
            dynamic r = row.AsDynamic();
            // The concrete IDocument type is whatever the locator supplies, not one constructed
            // here.
            var document = ServiceLocator.Instance().GetService<IDocument>();

            // Each column is guarded on its own; when IsNullOrMissing is true the property keeps
            // the located instance's value, so a partial row still yields a document.
            if (!row.IsNullOrMissing("DocumentId")) document.DocumentId = (int)r.DocumentId;
            if (!row.IsNullOrMissing("QuoteId")) document.QuoteId = (int)r.QuoteId;
            if (!row.IsNullOrMissing("Name")) document.Name = (string)r.Name;
            if (!row.IsNullOrMissing("CreatedDate")) document.CreatedDate = (DateTime)r.CreatedDate;
            if (!row.IsNullOrMissing("PrintStatus")) document.PrintStatus = (string)r.PrintStatus;
            if (!row.IsNullOrMissing("Language")) document.Language = (string)r.Language;
            if (!row.IsNullOrMissing("IsViewed")) document.IsViewed = (bool)r.IsViewed;
            if (!row.IsNullOrMissing("IsElectronicDocumentDisplay")) document.IsElectronicDocumentDisplay = (bool)r.IsElectronicDocumentDisplay;
            if (!row.IsNullOrMissing("BusinessPurpose")) document.BusinessPurpose = (string)r.BusinessPurpose;
            if (!row.IsNullOrMissing("IsDeleted")) document.IsDeleted = (bool)r.IsDeleted;

            return document;
        }
    }
}
