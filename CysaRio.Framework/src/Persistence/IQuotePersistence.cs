/*
 * Declares persistence of a quote and its child records as entities. GetQuote, SaveQuote and
 * Search work on whole quotes. The Build methods each turn one DataRow into one entity. The
 * remaining groups repeat an Insert, Update, Save and Select pattern for each child type, keyed by
 * the id of a parent quote, vehicle, driver, claim or payment plan. Most list selects take an
 * optional showDeleted flag that defaults to false.
 */
using CysaRio.Framework.Entities;
using System;
using System.Collections.Generic;
using System.Data;

namespace CysaRio.Framework.Persistence
{
    public interface IQuotePersistence
    {
        /// <summary>
        /// This settable property lives on the instance, so whatever it controls is set once for
        /// the object and not per call. IPolicySystemPersistence.GetPolicy instead takes fromCache
        /// as a per-call argument.
        /// </summary>
        bool BypassCache { get; set; }

        /// <summary>
        /// GetQuote has two overloads, one by numeric quote id and one by string request id,
        /// matching the pair SelectQuoteById and SelectQuoteByRequestId.
        /// </summary>
        IQuote GetQuote(int quoteId);

        IQuote GetQuote(string requestId);

        void SaveQuote(IQuote quote);

        /// <summary>
        /// Takes a single request object and returns the matching quotes as a list.
        /// </summary>
        List<IQuote> Search(IQuoteSearchRequest request);

        // LazyBuilders
        IQuote BuildQuote(DataRow row);

        /// <summary>
        /// Each builder takes a single DataRow, which is one row of a DataTable, and returns one
        /// entity of the named type.
        /// </summary>
        IAdditionalInterest BuildAdditionalInterest(DataRow row);

        ICoverage BuildCoverage(DataRow row);

        ICustomEquipment BuildCustomEquipment(DataRow row);

        IDriver BuildDriver(DataRow row);

        IFee BuildFee(DataRow row);

        IInsured BuildInsured(DataRow row);

        ILicense BuildLicense(DataRow row);

        ILocation BuildLocation(DataRow row);

        IModifier BuildModifier(DataRow row);

        IPaymentPlan BuildPaymentPlan(DataRow row);

        IInstallment BuildInstallment(DataRow row);

        IUnderwritingFlag BuildUnderwritingFlag(DataRow row);

        IUnderwritingQuestion BuildUnderwritingQuestion(DataRow row);

        IVehicle BuildVehicle(DataRow row);

        IViolation BuildViolation(DataRow row);

        IClaim BuildClaim(DataRow row);

        IClaimant BuildClaimant(DataRow row);

        IClaimPayment BuildClaimPayment(DataRow row);

        IVehicleSymbol BuildVehicleSymbol(DataRow row);

        IThirdPartyReport BuildThirdPartyReport(DataRow row);

        IPriorInsurance BuildPriorInsurance(DataRow row);

        /// <summary>
        /// All three metadata builders return IMetaData. The builder the caller picks, not the
        /// return type, separates policy, driver and vehicle metadata.
        /// </summary>
        IMetaData BuildPolicyMetaData(DataRow row);

        IMetaData BuildDriverMetaData(DataRow row);

        IMetaData BuildVehicleMetaData(DataRow row);

        IValidation BuildValidation(DataRow row);

        // Quotes

        void InsertQuote(IQuote quote);

        /// <summary>
        /// Each quote lookup returns a single IQuote. A row can be reached either by numeric id or
        /// by string request id.
        /// </summary>
        IQuote SelectQuoteById(int quoteId);

        IQuote SelectQuoteByRequestId(string requestId);

        /// <summary>
        /// UpdateQuote returns nothing, as InsertQuote does.
        /// </summary>
        void UpdateQuote(IQuote quote);

        // Additional Interests

        void InsertAdditionalInterest(IAdditionalInterest additionalInterest);

        void UpdateAdditionalInterest(IAdditionalInterest additionalInterest);

        void SaveAdditionalInterest(IAdditionalInterest additionalInterst);

        /// <summary>
        /// Additional interests are listed per vehicle id, not per quote.
        /// </summary>
        List<IAdditionalInterest> SelectAdditionalInterestsByVehicleId(int vehicleId, bool showDeleted = false);

        // Claims

        void InsertClaim(IClaim claim);

        void UpdateClaim(IClaim claim);

        void SaveClaim(IClaim claim);

        /// <summary>
        /// Claims are listed per quote. Claimants and claim payments are then listed per claim id,
        /// so reaching them takes a claim's id first.
        /// </summary>
        List<IClaim> SelectClaimsByQuoteId(int quoteId, bool showDeleted = false);

        // Claimant

        void InsertClaimant(IClaimant claimant);

        void UpdateClaimant(IClaimant claimant);

        void SaveClaimant(IClaimant claimant);

        /// <summary>
        /// Claimants are keyed by claim id, as are claim payments below.
        /// </summary>
        List<IClaimant> SelectClaimantsByClaimId(int claimId, bool showDeleted = false);

        // Claim Payments

        void InsertClaimPayment(IClaimPayment payment);

        void UpdateClaimPayment(IClaimPayment payment);

        void SaveClaimPayment(IClaimPayment payment);

        List<IClaimPayment> SelectClaimPaymentsByClaimId(int claimId, bool showDeleted = false);

        // Coverages

        void InsertCoverage(ICoverage coverage);

        void UpdateCoverage(ICoverage coverage);

        void SaveCoverage(ICoverage coverage);

        /// <summary>
        /// These are quote-level coverages. Vehicle-level coverages use the same ICoverage type
        /// through InsertVehicleCoverage and SelectCoveragesByVehicleId, so callers must pick the
        /// member group that matches where a coverage belongs.
        /// </summary>
        List<ICoverage> SelectCoveragesByQuoteId(int quoteId, bool showDeleted = false);

        // Custom Equipment

        void InsertCustomEquipment(ICustomEquipment equipment);

        void UpdateCustomEquipment(ICustomEquipment equipment);

        void SaveCustomEquipment(ICustomEquipment equipment);

        /// <summary>
        /// Custom equipment is listed per vehicle id.
        /// </summary>
        List<ICustomEquipment> SelectCustomEquipmentByVehicleId(int vehicleId, bool showDeleted = false);

        // Drivers

        void InsertDriver(IDriver driver);

        void UpdateDriver(IDriver driver);

        void SaveDriver(IDriver driver);

        List<IDriver> SelectDriversByQuoteId(int quoteId, bool showDeleted = false);

        // Fees

        void InsertFee(IFee fee);

        void UpdateFee(IFee fee);

        void SaveFee(IFee fee);

        /// <summary>
        /// Fees and installments are keyed by payment plan id. SelectPaymentPlanByQuoteId returns
        /// that plan for a quote.
        /// </summary>
        List<IFee> SelectFeesByPaymentPlanId(int paymentPlanId, bool showDeleted = false);

        // Insureds

        void InsertInsured(IInsured insured);

        void UpdateInsured(IInsured insured);

        void SaveInsured(IInsured insured);

        List<IInsured> SelectInsuredsByQuoteId(int quoteId, bool showDeleted = false);

        // Licenses

        void InsertLicense(ILicense license);

        void UpdateLicense(ILicense license);

        void SaveLicense(ILicense license);

        /// <summary>
        /// Returns one license per driver id, not a list, and has no showDeleted flag.
        /// </summary>
        ILicense SelectLicenseByDriverId(int driverId);

        // Locations

        void InsertLocation(ILocation location);

        void UpdateLocation(ILocation location);

        void SaveLocation(ILocation location);

        List<ILocation> SelectLocationsByQuoteId(int quoteId, bool showDeleted = false);

        // Modifiers

        void InsertModifier(IModifier modifier);

        void UpdateModifier(IModifier modifier);

        void SaveModifier(IModifier modifier);

        List<IModifier> SelectModifiersByQuoteId(int quoteId, bool showDeleted = false);

        // Occupations

        void InsertOccupation(IOccupation occupation);

        void UpdateOccupation(IOccupation occupation);

        void SaveOccupation(IOccupation occupation);

        /// <summary>
        /// Occupations are listed per driver id.
        /// </summary>
        List<IOccupation> SelectOccupationsByDriverId(int driverId, bool showDeleted = false);

        // Payment Plans

        void InsertPaymentPlan(IPaymentPlan plan);

        void UpdatePaymentPlan(IPaymentPlan plan);

        void SavePaymentPlan(IPaymentPlan plan);

        /// <summary>
        /// Returns one plan, not a list. Its id is then used to list fees and installments.
        /// </summary>
        IPaymentPlan SelectPaymentPlanByQuoteId(int quoteId);

        // Installments

        void InsertInstallment(IInstallment installment);

        void UpdateInstallment(IInstallment installment);

        void SaveInstallment(IInstallment installment);

        /// <summary>
        /// Installments share the payment plan key with fees.
        /// </summary>
        List<IInstallment> SelectInstallmentsByPaymentPlanId(int paymentPlanId, bool showDeleted = false);

        // Third Party Reports

        void InsertThirdPartyReport(IThirdPartyReport report);

        void UpdateThirdPartyReport(IThirdPartyReport report);

        void SaveThirdPartyReport(IThirdPartyReport report);

        List<IThirdPartyReport> SelectThirdPartyReportsByQuoteId(int quoteId, bool showDeleted = false);

        // Underwriting Flags

        void InsertUnderwritingFlag(IUnderwritingFlag flag);

        void UpdateUnderwritingFlag(IUnderwritingFlag flag);

        void SaveUnderwritingFlag(IUnderwritingFlag flag);

        List<IUnderwritingFlag> SelectUnderwritingFlagsByQuoteId(int quoteId, bool showDeleted = false);

        // Underwriting Questions

        void InsertUnderwritingQuestion(IUnderwritingQuestion question);

        void UpdateUnderwritingQuestion(IUnderwritingQuestion question);

        void SaveUnderwritingQuestion(IUnderwritingQuestion question);

        List<IUnderwritingQuestion> SelectUnderwritingQuestionsByQuoteId(int quoteId, bool showDeleted = false);

        // Vehicles

        void InsertVehicle(IVehicle vehicle);

        void UpdateVehicle(IVehicle vehicle);

        void SaveVehicle(IVehicle vehicle);

        List<IVehicle> SelectVehiclesByQuoteId(int quoteId, bool showDeleted = false);

        /// <summary>
        /// Vehicle-level coverage members share the ICoverage type with the quote-level coverage
        /// members above.
        /// </summary>
        void InsertVehicleCoverage(ICoverage coverage);

        void UpdateVehicleCoverage(ICoverage coverage);

        void SaveVehicleCoverage(ICoverage coverage);

        List<ICoverage> SelectCoveragesByVehicleId(int vehicleId, bool showDeleted = false);

        void InsertViolation(IViolation violation);

        void UpdateViolation(IViolation violation);

        void SaveViolation(IViolation violation);

        /// <summary>
        /// These are the violations of regular drivers. Violations of additional drivers go through
        /// SelectAdditionalDriversViolationByDriverId, although both take a driverId and return
        /// IViolation.
        /// </summary>
        List<IViolation> SelectViolationsByDriverId(int driverId, bool showDeleted = false);

        void InsertEFTAccount(IBankAccount account);

        void UpdateEFTAccount(IBankAccount account);

        void SaveEFTAccount(IBankAccount account);

        /// <summary>
        /// Returns a list but has no showDeleted flag, unlike most quote-keyed selects here.
        /// </summary>
        List<IBankAccount> SelectEFTAccountByQuoteId(int quoteId);

        void InsertPriorInsurance(IPriorInsurance priorInsurance);

        void UpdatePriorInsurance(IPriorInsurance priorInsurance);

        void SavePriorInsurance(IPriorInsurance priorInsurance);

        /// <summary>
        /// Returns a single prior insurance record for a quote, yet still takes showDeleted.
        /// </summary>
        IPriorInsurance SelectPriorInsuranceByQuoteId(int quoteId, bool showDeleted = false);

        // Meta data

        void InsertPolicyMetaData(IMetaData metaData);

        void UpdatePolicyMetaData(IMetaData metaData);

        void SavePolicyMetaData(IMetaData metaData);

        /// <summary>
        /// Metadata is split into three scopes keyed by quote id, driver id and vehicle id. All
        /// three share the IMetaData type and each scope has its own builder.
        /// </summary>
        List<IMetaData> SelectPolicyMetaDataByQuoteId(int quoteId, bool showDeleted = false);

        void InsertDriverMetaData(IMetaData metaData);

        void UpdateDriverMetaData(IMetaData metaData);

        void SaveDriverMetaData(IMetaData metaData);

        List<IMetaData> SelectDriverMetaDataByDriverId(int driverId, bool showDeleted = false);

        void InsertVehicleMetaData(IMetaData metaData);

        void UpdateVehicleMetaData(IMetaData metaData);

        void SaveVehicleMetaData(IMetaData metaData);

        List<IMetaData> SelectVehicleMetaDataByVehicleId(int vehicleId, bool showDeleted = false);

        // Document

        int InsertPolicyDocuments(IDocument document);

        void UpdatePolicyDocuments(IDocument document);

        void SavePolicyDocuments(IDocument document);

        /// <summary>
        /// Documents are keyed by PolicyId, while the attachments below are keyed by QuoteId.
        /// </summary>
        List<IDocument> SelectDocumentsByPolicyId(int PolicyId, bool showDeleted = false);

        // Attachment

        int InsertPolicyAttachments(IAttachment attachment);

        void UpdatePolicyAttachments(IAttachment attachment);

        void SavePolicyAttachments(IAttachment attachment);

        /// <summary>
        /// Attachments are listed per quote, each as an IAttachment.
        /// </summary>
        List<IAttachment> SelectPolicyAttachmentsByQuoteId(int QuoteId, bool showDeleted = false);

        // Validation

        void InsertValidation(IValidation validation);

        void UpdateValidation(IValidation validation);

        void SaveValidation(IValidation validation);

        List<IValidation> SelectValidationsByQuoteId(int quoteId, bool showDeleted = false);

        /// <summary>
        /// Returns an int, as the document, attachment, additional driver, additional driver
        /// violation and vehicle symbol inserts also do. Most other inserts here return nothing.
        /// </summary>
        int InsertExistingDamages(IExistingDamage damage);

        void UpdateExistingDamage(IExistingDamage damage);

        void SaveExistingDamage(IExistingDamage damage);

        /// <summary>
        /// Filters by ExistingDamageId but returns a list.
        /// </summary>
        List<IExistingDamage> SelectExistingDamageByExistingDamageId(int ExistingDamageId);

        /// <summary>
        /// Additional drivers are listed per quote. They have Insert and Update members but no
        /// Save, and no showDeleted flag.
        /// </summary>
        List<IAdditionalDriver> SelectAdditionalDriverByQuoteId(int quoteId);

        int InsertAdditionalDriver(IAdditionalDriver additionalDriver);

        void UpdateAdditionalDriver(IAdditionalDriver additionalDriver);

        /// <summary>
        /// Additional driver violations are kept apart from SelectViolationsByDriverId, even though
        /// both take a driverId and return IViolation.
        /// </summary>
        List<IViolation> SelectAdditionalDriversViolationByDriverId(int driverId);

        int InsertAdditionalDriversViolation(IViolation additionalDriverViolation);

        void UpdateAdditionalDriversViolation(IViolation additionalDriverViolation);

        /// <summary>
        /// Vehicle symbols are listed per vehicle id with the usual optional showDeleted flag.
        /// </summary>
        List<IVehicleSymbol> SelectVehicleSymbolsByVehicleId(int vehicleId, bool showDeleted = false);

        int InsertVehicleSymbol(IVehicleSymbol symbol);

        void UpdateVehicleSymbol(IVehicleSymbol symbol);

        void SaveVehcleSymbol(IVehicleSymbol symbol);
    }
}
