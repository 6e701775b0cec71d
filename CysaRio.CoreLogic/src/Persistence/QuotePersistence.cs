/*
 * Loads and saves an insurance quote together with its child records (payment plan with
 * installments and fees, bank account, insureds, drivers, vehicles, claims and more), using the
 * Select and Save members of this partial class and a transactional Layer. GetQuote finds the
 * quote by request id or by numeric id. It then replaces each child list with a fresh empty list
 * and fills it from per-quote lookups keyed on the quote id. SaveQuote inserts or updates the
 * quote inside one transaction, stamps the quote id on each child before saving it, and commits.
 * After the commit it drops items flagged IsDeleted from the in-memory graph and caches the quote
 * under its id. Encode and Decode wrap DbEncryption with a key read from the "Quote.Ekey" setting
 * on each call.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Providers;
using CysaRio.Framework.Persistence;

using CysaRio.Helpers;

using CysaRio.Helpers.Encryption;


namespace CysaRio.CoreLogic.Persistence
{
    /// <summary>
    /// Quote persistence class.
    /// </summary>	
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Returns the same constant string on every call, so every instance reports one cache key.
        /// </summary>
        public override string CacheKey
        {
            get { return "943DF69F-D1CA-4C9C-A1A6-974473FA37B9"; }
        }

        public override int Minutes
        {
            // Cache lifetime in minutes.
            get { return 15; }
        }

        #region "Protected: Methods"

        /// <summary>
        /// Decrypt the input string
        /// </summary>
        /// <param name="input">input string</param>
        /// <returns>decrypted string</returns>
        protected string Decode(string input)
        {
            // Null or empty input returns an empty string before EncryptionKey runs, so blank
            // values decode without the Quote.Ekey setting being read and without reaching
            // DbEncryption.
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            // The key is fetched on each call; a missing setting surfaces here as a
            // PersistenceException rather than as a decryption failure.
            return DbEncryption.Decrypt(input, EncryptionKey());
        }

        /// <summary>
        /// Encrypt the input string
        /// </summary>
        /// <param name="input">input string</param>
        /// <returns>encrypted string</returns>
        protected string Encode(string input)
        {
            // Mirrors Decode: null or empty becomes empty, so a blank value round-trips as empty
            // rather than as ciphertext, and the key is required only for non-empty input.
            return string.IsNullOrEmpty(input) ? string.Empty : DbEncryption.Encrypt(input, EncryptionKey());
        }

        /// <summary>
        /// Return the key used to encrypt and decrypt data.
        /// </summary>
        /// <returns>key</returns>
        protected string EncryptionKey()
        {
            // The settings service is resolved from the ServiceLocator on each call rather than
            // held in a field, so no key is kept on this object between calls.
            ISettingPersistence settings = ServiceLocator.Instance().GetService<ISettingPersistence>();
            string output = settings.GetSetting<string>("Quote.Ekey");

            // A missing or empty "Quote.Ekey" setting stops the call: there is no built-in key.
            if (string.IsNullOrEmpty(output))
                throw new PersistenceException("The Quote.Ekey setting is missing");

            return output;
        }

        /// <summary>
        /// Shared loader behind both public GetQuote overloads; callers supply either a request id
        /// or a quote id, with the other left empty or 0.
        /// </summary>
        protected virtual IQuote GetQuote(string requestId, int quoteId)
        {
            IQuote result = null;

            // A non-empty requestId wins and quoteId is ignored for this lookup; for example,
            // GetQuote("R1", 0) calls SelectQuoteByRequestId("R1").
            if (!string.IsNullOrEmpty(requestId))
                result = SelectQuoteByRequestId(requestId);
            else
                result = SelectQuoteById(quoteId);

            // Neither lookup path returns a missing quote to the caller; a null from either select
            // becomes a PersistenceException.
            if (result == null)
                throw new PersistenceException("Quote Not Found");

            // Every child list is replaced by a new empty list before loading, so anything the
            // select set on these properties is discarded and the appends below never meet a null
            // list.
            result.Insureds = new List<IInsured>();
            result.Locations = new List<ILocation>();
            result.Coverages = new List<ICoverage>();
            result.Drivers = new List<IDriver>();
            result.Modifiers = new List<IModifier>();
            result.UnderwritingFlags = new List<IUnderwritingFlag>();
            result.Vehicles = new List<IVehicle>();
            result.UnderwritingQuestions = new List<IUnderwritingQuestion>();
            result.Claims = new List<IClaim>();
            result.Reports = new List<IThirdPartyReport>();
            result.MetaData = new List<IMetaData>();
            result.Documents = new List<IDocument>();
            result.Attachments = new List<IAttachment>();
            result.Validations = new List<IValidation>();

            // When the quote was loaded by request id the incoming quoteId is 0, so it is taken
            // from the loaded quote; every child lookup below uses this id.
            if (quoteId == 0)
                quoteId = result.QuoteId;

            // When no plan is found, PaymentPlan is left as the select returned it.
            IPaymentPlan plan = SelectPaymentPlanByQuoteId(quoteId);

            if (plan != null)
            {
                // Installments are read only when a plan exists. A plan with no installments is
                // still attached, but its Installments property is not assigned here.
                List<IInstallment> installments = SelectInstallmentsByPaymentPlanId(plan.PaymentPlanId, false);

                if (!installments.IsNullOrEmpty())
                {
                    // Fees are fetched once for the whole plan and then split per installment,
                    // rather than queried installment by installment.
                    List<IFee> fees = SelectFeesByPaymentPlanId(plan.PaymentPlanId, false);

                    if (!fees.IsNullOrEmpty())
                    {
                        foreach (IInstallment installment in installments)
                        {
                            // Each installment gets only the fees whose InstallmentId equals its
                            // own. For example, fees for ids 7, 7 and 9 give installment 7 two
                            // fees, installment 9 one, and any other installment an empty list;
                            // fees matching no installment are attached nowhere. When the plan has
                            // no fees at all, this loop is skipped and installments keep their
                            // loaded Fees value.
                            installment.Fees = fees.Where(f => f.InstallmentId == installment.InstallmentId).ToList();
                        }
                    }

                    plan.Installments = installments;
                }

                result.PaymentPlan = plan;
            }

            // A null list leaves EFTBankAccount untouched, an empty list sets it to null through
            // FirstOrDefault, and otherwise only the first account is kept.
            List<IBankAccount> accounts = SelectEFTAccountByQuoteId(quoteId);
            if (accounts != null)
                result.EFTBankAccount = accounts.FirstOrDefault();

            // Each child collection below follows one pattern: look up by quote id and append only
            // when the result is non-empty, so the list stays empty, not null, when nothing is
            // found.
            List<IInsured> insureds = SelectInsuredsByQuoteId(quoteId, false);
            if (!insureds.IsNullOrEmpty())
                result.Insureds.AddRange(insureds);

            List<ILocation> locations = SelectLocationsByQuoteId(quoteId, false);
            if (!locations.IsNullOrEmpty())
                result.Locations.AddRange(locations);

            List<ICoverage> coverages = SelectCoveragesByQuoteId(quoteId, false);
            if (!coverages.IsNullOrEmpty())
                result.Coverages.AddRange(coverages);

            List<IDriver> drivers = SelectDriversByQuoteId(quoteId, false);
            if (!drivers.IsNullOrEmpty())
                result.Drivers.AddRange(drivers);

            List<IModifier> modifiers = SelectModifiersByQuoteId(quoteId, false);
            if (!modifiers.IsNullOrEmpty())
                result.Modifiers.AddRange(modifiers);

            List<IUnderwritingFlag> uflags = SelectUnderwritingFlagsByQuoteId(quoteId, false);
            if (!uflags.IsNullOrEmpty())
                result.UnderwritingFlags.AddRange(uflags);

            List<IVehicle> vehicles = SelectVehiclesByQuoteId(quoteId, false);
            if (!vehicles.IsNullOrEmpty())
                result.Vehicles.AddRange(vehicles);

            List<IUnderwritingQuestion> uwquestions = SelectUnderwritingQuestionsByQuoteId(quoteId, false);
            if (!uwquestions.IsNullOrEmpty())
                result.UnderwritingQuestions.AddRange(uwquestions);

            List<IClaim> claims = SelectClaimsByQuoteId(quoteId, false);
            if (!claims.IsNullOrEmpty())
                result.Claims.AddRange(claims);

            List<IThirdPartyReport> reports = SelectThirdPartyReportsByQuoteId(quoteId, false);
            if (!reports.IsNullOrEmpty())
                result.Reports.AddRange(reports);

            // PriorInsurance is a single record and is assigned only when one is found.
            IPriorInsurance priorInsurance = SelectPriorInsuranceByQuoteId(quoteId, false);
            if (priorInsurance != null)
                result.PriorInsurance = priorInsurance;

            List<IMetaData> meta = SelectPolicyMetaDataByQuoteId(quoteId, false);
            if (!meta.IsNullOrEmpty())
                result.MetaData.AddRange(meta);

            List<IDocument> docs = SelectDocumentsByPolicyId(quoteId, false);
            if (!docs.IsNullOrEmpty())
                result.Documents.AddRange(docs);

            List<IAttachment> atts = SelectPolicyAttachmentsByQuoteId(quoteId, false);
            if (!atts.IsNullOrEmpty())
                result.Attachments.AddRange(atts);

            // Additional drivers get their violations loaded with a separate lookup per
            // AdditionalDriverId.
            List<IAdditionalDriver> possibleAddlDrivers = SelectAdditionalDriverByQuoteId(quoteId);

            if (!possibleAddlDrivers.IsNullOrEmpty())
            {
                foreach (IAdditionalDriver driver in possibleAddlDrivers)
                {
                    // Violations is made non-null first so the AddRange below has a list to append
                    // to.
                    if (driver.Violations == null)
                        driver.Violations = new List<IViolation>();
                    List<IViolation> violations = SelectAdditionalDriversViolationByDriverId(driver.AdditionalDriverId);

                    if (!violations.IsNullOrEmpty())
                        driver.Violations.AddRange(violations);
                }
            }

            if (!possibleAddlDrivers.IsNullOrEmpty())
                result.PossibleAdditionalDrivers.AddRange(possibleAddlDrivers);

            List<IValidation> validations = SelectValidationsByQuoteId(quoteId, false);
            if (!validations.IsNullOrEmpty())
                result.Validations.AddRange(validations);

            return result;
        }

        #endregion "Protected: Methods"

        #region "Public: Methods"

        /// <summary>
        /// Public lookup by request id; passing 0 makes GetQuote use the request id and take the
        /// numeric id from the loaded quote.
        /// </summary>
        public virtual IQuote GetQuote(string requestId)
        {
            return GetQuote(requestId, 0);
        }

        /// <summary>
        /// Public lookup by numeric id; the empty requestId sends GetQuote to SelectQuoteById.
        /// </summary>
        public virtual IQuote GetQuote(int quoteId)
        {
            return GetQuote(string.Empty, quoteId);
        }

        public virtual void SaveQuote(IQuote quote)
        {
            // All writes below run inside one transaction, which is committed only after every
            // child has been saved.
            Layer.BeginTransaction();
            try
            {
                // A QuoteId of 0 marks a new quote. Children below read quote.QuoteId only after
                // this step, so they get whatever id the quote carries once InsertQuote or
                // UpdateQuote returns.
                if (quote.QuoteId == 0)
                {
                    InsertQuote(quote);
                }
                else
                {
                    UpdateQuote(quote);
                }
                if (quote.PaymentPlan != null)
                {
                    // The plan is saved before its installments, and each installment before its
                    // fees. Each child is stamped with its parent's id (PaymentPlanId,
                    // InstallmentId), and that id is read only after the parent's save.
                    quote.PaymentPlan.QuoteId = quote.QuoteId;
                    SavePaymentPlan(quote.PaymentPlan);

                    if (!quote.PaymentPlan.Installments.IsNullOrEmpty())
                    {
                        foreach (IInstallment installment in quote.PaymentPlan.Installments)
                        {
                            installment.PaymentPlanId = quote.PaymentPlan.PaymentPlanId;
                            SaveInstallment(installment);
                            // Fees is checked only for null; an installment with an empty Fees
                            // list simply saves no fees.
                            if (installment.Fees != null)
                            {
                                foreach (IFee fee in installment.Fees)
                                {
                                    fee.InstallmentId = installment.InstallmentId;
                                    SaveFee(fee);
                                }
                            }
                        }
                    }
                }
                if (quote.EFTBankAccount != null)
                {
                    quote.EFTBankAccount.QuoteId = quote.QuoteId;
                    SaveEFTAccount(quote.EFTBankAccount);
                }

                // Each collection is saved item by item after its QuoteId is set. Items flagged
                // IsDeleted are passed to the save methods like any other and are dropped from the
                // lists only after the commit.
                if (!quote.Documents.IsNullOrEmpty())
                    quote.Documents.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SavePolicyDocuments(X);
                    });

                if (!quote.Attachments.IsNullOrEmpty())
                    quote.Attachments.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SavePolicyAttachments(X);
                    });

                if (!quote.Insureds.IsNullOrEmpty())
                    quote.Insureds.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveInsured(X);
                    });

                if (!quote.Locations.IsNullOrEmpty())
                    quote.Locations.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveLocation(X);
                    });

                if (!quote.Coverages.IsNullOrEmpty())
                    quote.Coverages.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveCoverage(X);
                    });

                if (!quote.Drivers.IsNullOrEmpty())
                    quote.Drivers.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveDriver(X);
                    });

                if (!quote.Vehicles.IsNullOrEmpty())
                    quote.Vehicles.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveVehicle(X);
                    });

                if (!quote.Modifiers.IsNullOrEmpty())
                    quote.Modifiers.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveModifier(X);
                    });

                if (!quote.UnderwritingFlags.IsNullOrEmpty())
                    quote.UnderwritingFlags.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveUnderwritingFlag(X);
                    });

                if (!quote.UnderwritingQuestions.IsNullOrEmpty())
                    quote.UnderwritingQuestions.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveUnderwritingQuestion(X);
                    });

                if (!quote.Claims.IsNullOrEmpty())
                    quote.Claims.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveClaim(X);
                    });

                if (!quote.Reports.IsNullOrEmpty())
                    quote.Reports.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveThirdPartyReport(X);
                    });

                if (quote.PriorInsurance != null)
                {
                    quote.PriorInsurance.QuoteId = quote.QuoteId;
                    SavePriorInsurance(quote.PriorInsurance);
                }

                if (!quote.MetaData.IsNullOrEmpty())
                    quote.MetaData.ForEach(X =>
                    {
                        // Metadata links to the quote through ParentId rather than QuoteId.
                        X.ParentId = quote.QuoteId;
                        SavePolicyMetaData(X);
                    });

                if (!quote.Validations.IsNullOrEmpty())
                    quote.Validations.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveValidation(X);
                    });

                if (!quote.PossibleAdditionalDrivers.IsNullOrEmpty())
                    quote.PossibleAdditionalDrivers.ForEach(X =>
                    {
                        X.QuoteId = quote.QuoteId;
                        SaveAdditionalDriver(X);
                    });

                // Commit is reached only when every save above has returned without an exception.
                Layer.CommitTransaction();
            }
            catch (Exception)
            {
                // Any exception rolls back all writes and is rethrown with throw;, which keeps the
                // original stack trace. The purge and caching below are skipped, so the in-memory
                // quote still holds its IsDeleted items and any ids already stamped on children by
                // this call.
                Layer.RollbackTransaction();
                throw;
            }

            //Purge removed objects

            if (!quote.Insureds.IsNullOrEmpty())
                quote.Insureds.RemoveAll(X => X.IsDeleted);

            // Items flagged IsDeleted are removed from the in-memory lists only after a successful
            // commit, so the quote handed to the cache holds no such items in the purged lists.
            if (!quote.Locations.IsNullOrEmpty())
                quote.Locations.RemoveAll(X => X.IsDeleted);

            if (!quote.Coverages.IsNullOrEmpty())
                quote.Coverages.RemoveAll(X => X.IsDeleted);

            if (!quote.Drivers.IsNullOrEmpty())
            {
                // For drivers, vehicles and claims, the purge also reaches one level down into the
                // nested lists of each surviving item.
                quote.Drivers.RemoveAll(X => X.IsDeleted);

                quote.Drivers.ForEach(X =>
                {
                    if (X.Occupations != null)
                        X.Occupations.RemoveAll(Y => Y.IsDeleted);

                    if (X.Violations != null)
                        X.Violations.RemoveAll(Y => Y.IsDeleted);
                });
            }

            if (!quote.Vehicles.IsNullOrEmpty())
            {
                quote.Vehicles.RemoveAll(X => X.IsDeleted);

                quote.Vehicles.ForEach(X =>
                {
                    if (X.CustomEquipment != null)
                        X.CustomEquipment.RemoveAll(Y => Y.IsDeleted);

                    if (X.AdditionalInterests != null)
                        X.AdditionalInterests.RemoveAll(Y => Y.IsDeleted);
                });
            }

            if (!quote.Modifiers.IsNullOrEmpty())
                quote.Modifiers.RemoveAll(X => X.IsDeleted);

            if (!quote.UnderwritingFlags.IsNullOrEmpty())
                quote.UnderwritingFlags.RemoveAll(X => X.IsDeleted);

            if (!quote.UnderwritingQuestions.IsNullOrEmpty())
                quote.UnderwritingQuestions.RemoveAll(X => X.IsDeleted);

            if (!quote.Claims.IsNullOrEmpty())
            {
                quote.Claims.RemoveAll(X => X.IsDeleted);

                quote.Claims.ForEach(X =>
                {
                    if (X.Claimants != null)
                        X.Claimants.RemoveAll(Y => Y.IsDeleted);

                    if (X.ClaimPayments != null)
                        X.ClaimPayments.RemoveAll(Y => Y.IsDeleted);
                });
            }

            if (!quote.Reports.IsNullOrEmpty())
                quote.Reports.RemoveAll(X => X.IsDeleted);

            // PriorInsurance is a single reference, so a deleted one is cleared from the quote
            // outright.
            if (quote.PriorInsurance != null && quote.PriorInsurance.IsDeleted)
                quote.PriorInsurance = null;

            if (!quote.MetaData.IsNullOrEmpty())
                quote.MetaData.RemoveAll(X => X.IsDeleted);

            // Installments and fees are purged only when the plan exists and has installments.
            if (quote.PaymentPlan != null && !quote.PaymentPlan.Installments.IsNullOrEmpty())
            {
                // Get a list of the deleted installments using a temporary list
                // so that we don't modify the original list prematurely.
                // Then for each deleted installment, remove its fees.
                List<IInstallment> deletedInstallments = quote.PaymentPlan.Installments.Where(X => X.IsDeleted).ToList();
                // Each deleted installment is emptied of all its fees, where it has any, before it
                // leaves the plan.
                deletedInstallments.ForEach(X => X.Fees?.RemoveAll(f => true));

                // Deleted installments are removed only after their fees were cleared; surviving
                // installments then lose just the fees flagged IsDeleted.
                quote.PaymentPlan.Installments.RemoveAll(X => X.IsDeleted);
                quote.PaymentPlan.Installments.ForEach(X =>
                {
                    if (X.Fees != null)
                        X.Fees.RemoveAll(F => F.IsDeleted);
                });
            }

            // The quote is cached under its id once it has been stored. An expiry of 0 makes
            // ToCache use Minutes.
            ToCache(quote.QuoteId, quote, 0);
        }

        #endregion "Public: Methods"

    }
}
