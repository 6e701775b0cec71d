/*
 * Declares the stored-procedure calls for a quote and the records beneath it, grouped by kind of
 * record. Each child's Insert and Select take the parent's id. A quote owns drivers, vehicles,
 * claims, coverages, a payment plan and more. Drivers own licenses, occupations, violations and
 * meta data. Vehicles own coverages, equipment, interests, symbols and meta data. Claims own
 * claimants and payments, and plans own installments, which own fees. A child's Insert needs the
 * id returned by its parent's Insert, so parents are written first. A run of writes can be wrapped
 * in BeginTransaction, then CommitTransaction or RollbackTransaction.
 */
using System;
using System.Data;

namespace CysaRio.Framework.Providers
{
    /// <summary>
    /// Stored procedures behind QuotePersistence. Insert* returns the new id, Update* takes the id
    /// first, Select* returns the rows that the persistence's builders read. Columns DateAdded and
    /// LastModified are set by the database.
    /// </summary>
    public interface IQuoteDataProvder
    {
        /// <summary>
        /// Takes no arguments, so any transaction it opens must be kept by the provider instance
        /// between calls. Call it before the writes, then end the transaction with one of the two
        /// methods below.
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// Ends the transaction started by BeginTransaction and is only meaningful after that call.
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// The other way to end a transaction started by BeginTransaction, used when one of its
        /// writes has failed.
        /// </summary>
        void RollbackTransaction();

        // Quotes

        int InsertQuote(int quoteTypeId, string binderNumber, int quoteStatusId, int workflowId, int programId, int programVersionId, int term,
            DateTimeOffset effectiveDate, string inputBy, int documentOptionId, int garagingAddress, int mailingAddress, bool isMotorClub,
            string remoteAddress, int paymentLogId, int agencyId, string requestId, bool optIn, DateTimeOffset? dateSubmitted, int agentId,
            string producerCode, string policyNumber, int policyId, int policyStatusId, int renewalNumber, DateTimeOffset transactionEffectiveDate,
            string transactionReason, bool isRated, string agencyCode, string agencyOfficeCode, int diamondPolicyImageNumber, int diamondVersionId,
            bool permissiveUse);

        /// <summary>
        /// Takes the quote's id and then InsertQuote's parameters in the same order. The dates here
        /// are DateTimeOffset, unlike the DateTime used by the child records.
        /// </summary>
        void UpdateQuote(int quoteId, int quoteTypeId, string binderNumber, int quoteStatusId, int workflowId, int programId, int programVersionId, int term,
            DateTimeOffset effectiveDate, string inputBy, int documentOptionId, int garagingAddress, int mailingAddress, bool isMotorClub,
            string remoteAddress, int paymentLogId, int agencyId, string requestId, bool optIn, DateTimeOffset? dateSubmitted, int agentId,
            string producerCode, string policyNumber, int policyId, int policyStatusId, int renewalNumber, DateTimeOffset transactionEffectiveDate,
            string transactionReason, bool isRated, string agencyCode, string agencyOfficeCode, int diamondPolicyImageNumber, int diamondVersionId,
            bool permissiveUse);

        /// <summary>
        /// Returns a DataTable rather than a single record, and has no showDeleted parameter,
        /// unlike most child Selects.
        /// </summary>
        DataTable SelectQuoteById(int quoteId);

        /// <summary>
        /// Finds a quote by the requestId string that InsertQuote and UpdateQuote take, instead of
        /// by its numeric id.
        /// </summary>
        DataTable SelectQuoteByRequestId(string requestId);

        /// <summary>
        /// Filters left at their empty value (0, null or empty text, false) do not restrict the search.
        /// </summary>
        DataTable Search(int quoteId, string insuredFirstName, string insuredLastName, DateTime quoteStarted, string producerCode, bool isEndorsement, int fromDate);

        // Additional interests

        int InsertAdditionalInterest(int vehicleId, int listId, string name, string address1, string address2, string city, string county, string state,
            string postalCode, string zipFour, int interestTypeId, bool isDeleted, string uuid);

        /// <summary>
        /// No Delete method is declared anywhere in this interface, so removing a record means
        /// calling its Update with isDeleted set to true.
        /// </summary>
        void UpdateAdditionalInterest(int additionalInterestId, int vehicleId, int listId, string name, string address1, string address2, string city,
            string county, string state, string postalCode, string zipFour, int interestTypeId, bool isDeleted, string uuid);

        /// <summary>
        /// If showDeleted is omitted it is false, the same default as every other Select that has
        /// this parameter.
        /// </summary>
        DataTable SelectAdditionalInterestsByVehicleId(int vehicleId, bool showDeleted = false);

        // Claims

        int InsertClaim(int quoteId, string uuid, string carrierId, string claimAssociation, int claimSequenceNumber, string claimNumber,
            string clueFileNumber, string atFaultIndicator, bool driverChallengeable, bool faultChallengeable, bool chargeable, DateTime lossDate,
            bool isSubject, bool violationAssigned, int sourceId, string vehicleMake, string vehicleModel, string vehicleVIN, int policyHolderNumber,
            int operatorNumber, bool isDeleted);

        /// <summary>
        /// quoteId is among the fields, so the owning quote's id is passed again on every update.
        /// </summary>
        void UpdateClaim(int claimId, int quoteId, string uuid, string carrierId, string claimAssociation, int claimSequenceNumber, string claimNumber,
            string clueFileNumber, string atFaultIndicator, bool driverChallengeable, bool faultChallengeable, bool chargeable, DateTime lossDate,
            bool isSubject, bool violationAssigned, int sourceId, string vehicleMake, string vehicleModel, string vehicleVIN, int policyHolderNumber,
            int operatorNumber, bool isDeleted);

        /// <summary>
        /// Returns rows for this quote only. Claimants and claim payments need their own calls for
        /// each claim.
        /// </summary>
        DataTable SelectClaimsByQuoteId(int quoteId, bool showDeleted = false);

        // Claimants (the builder reads the claim id from the column CliamId, and licenseNumber as stored)

        int InsertClaimant(int claimId, string uuid, int driverNumber, string driverAction, string licenseNumber, string licenseState, string title,
            string firstName, string middleName, string lastName, string suffix, DateTime dateOfBirth, string gender, string taxId, bool isDeleted);

        /// <summary>
        /// A claimant carries its own driverNumber, license and tax fields rather than a driver id,
        /// so no key links it to a row from InsertDriver.
        /// </summary>
        void UpdateClaimant(int claimantId, int claimId, string uuid, int driverNumber, string driverAction, string licenseNumber, string licenseState,
            string title, string firstName, string middleName, string lastName, string suffix, DateTime dateOfBirth, string gender, string taxId,
            bool isDeleted);

        /// <summary>
        /// Claimants are read one claim at a time, so loading all of a quote's claimants takes one
        /// call for each claim from SelectClaimsByQuoteId.
        /// </summary>
        DataTable SelectClaimantsByClaimId(int claimId, bool showDeleted = false);

        // Claim payments

        int InsertClaimPayment(int claimId, decimal amountPaid, string disposition, string claimType, bool isDeleted, string uuid);

        /// <summary>
        /// amountPaid is a decimal, while costNewAmount, actualCashValue, statedValue and
        /// damageEstimate elsewhere are int.
        /// </summary>
        void UpdateClaimPayment(int claimPaymentId, int claimId, decimal amountPaid, string disposition, string claimType, bool isDeleted, string uuid);

        /// <summary>
        /// Like claimants, claim payments are read one claim at a time.
        /// </summary>
        DataTable SelectClaimPaymentsByClaimId(int claimId, bool showDeleted = false);

        // Quote coverages

        int InsertCoverage(int quoteId, int coverageCodeId, int coverageLimitId, string coverageOptions, decimal premium, string calculation,
            bool isDeleted, decimal premiumChange, decimal initialPremium);

        /// <summary>
        /// This is the quote-level coverage. The vehicle-level set below takes the same fields,
        /// with vehicleId in place of quoteId.
        /// </summary>
        void UpdateCoverage(int coverageId, int quoteId, int coverageCodeId, int coverageLimitId, string coverageOptions, decimal premium,
            string calculation, bool isDeleted, decimal premiumChange, decimal initialPremium);

        /// <summary>
        /// Keyed by quote. Coverages tied to vehicles come from SelectCoveragesByVehicleId, one
        /// call for each vehicle.
        /// </summary>
        DataTable SelectCoveragesByQuoteId(int quoteId, bool showDeleted = false);

        // Vehicle coverages

        int InsertVehicleCoverage(int vehicleId, int coverageCodeId, int coverageLimitId, string coverageOptions, decimal premium, string calculation,
            bool isDeleted, decimal premiumChange, decimal initialPremium);

        /// <summary>
        /// Shares the coverageId parameter name with UpdateCoverage. Pass the id that
        /// InsertVehicleCoverage returned, not one from InsertCoverage.
        /// </summary>
        void UpdateVehicleCoverage(int coverageId, int vehicleId, int coverageCodeId, int coverageLimitId, string coverageOptions, decimal premium,
            string calculation, bool isDeleted, decimal premiumChange, decimal initialPremium);

        /// <summary>
        /// A quote's full coverage list combines these per-vehicle results with
        /// SelectCoveragesByQuoteId.
        /// </summary>
        DataTable SelectCoveragesByVehicleId(int vehicleId, bool showDeleted = false);

        // Custom equipment

        int InsertCustomEquipment(int vehicleId, string itemDescription, decimal itemValue, bool isDeleted, string uuid);

        /// <summary>
        /// The parameters match ICustomEquipment field for field, apart from DateAdded and
        /// LastModified.
        /// </summary>
        void UpdateCustomEquipment(int customEquipmentId, int vehicleId, string itemDescription, decimal itemValue, bool isDeleted, string uuid);

        /// <summary>
        /// The name is singular, but it returns a DataTable that can hold several items for the
        /// vehicle.
        /// </summary>
        DataTable SelectCustomEquipmentByVehicleId(int vehicleId, bool showDeleted = false);

        // Drivers (taxId arrives encoded)

        int InsertDriver(int quoteId, int driverNumber, string firstName, string middleName, string lastName, string suffix, DateTime dateOfBirth,
            string gender, int maritalStatusId, int relationshipId, bool isExcluded, bool isDeleted, string uuid, int occupationalStatusId,
            bool sr22Requested, string taxId, int mvrStatusId, bool isDistantStudent, bool isGoodDriver, bool isGoodStudent, bool isTrainingCredit,
            DateTime trainingCompletionDate);

        /// <summary>
        /// As with InsertDriver, taxId must already be encoded. dateOfBirth and
        /// trainingCompletionDate are non-nullable DateTime, so a caller with no training date
        /// still passes a value.
        /// </summary>
        void UpdateDriver(int driverId, int quoteId, int driverNumber, string firstName, string middleName, string lastName, string suffix,
            DateTime dateOfBirth, string gender, int maritalStatusId, int relationshipId, bool isExcluded, bool isDeleted, string uuid,
            int occupationalStatusId, bool sr22Requested, string taxId, int mvrStatusId, bool isDistantStudent, bool isGoodDriver, bool isGoodStudent,
            bool isTrainingCredit, DateTime trainingCompletionDate);

        /// <summary>
        /// Licenses, occupations, violations and driver meta data are each fetched per driver id
        /// found in these rows.
        /// </summary>
        DataTable SelectDriversByQuoteId(int quoteId, bool showDeleted = false);

        // Fees (amount is the column Value)

        int InsertFee(int installmentId, string description, decimal amount, bool isDeleted);

        /// <summary>
        /// Fees belong to an installment, so InsertInstallment must have returned the installmentId
        /// before a fee can be written.
        /// </summary>
        void UpdateFee(int feeId, int installmentId, string description, decimal amount, bool isDeleted);

        /// <summary>
        /// The fees of every installment of the plan.
        /// </summary>
        DataTable SelectFeesByPaymentPlanId(int paymentPlanId, bool showDeleted = false);

        // Insureds (taxId arrives encoded)

        int InsertInsured(int quoteId, string firstName, string middleName, string lastName, string suffix, string cellPhone, string homePhone,
            string workPhone, string workExtension, string email, int customerId, int mailingAddress, int insuredTypeId, bool isDeleted, string uuid,
            string taxId);

        /// <summary>
        /// taxId arrives encoded here too. customerId appears in no other method of this interface.
        /// </summary>
        void UpdateInsured(int insuredId, int quoteId, string firstName, string middleName, string lastName, string suffix, string cellPhone,
            string homePhone, string workPhone, string workExtension, string email, int customerId, int mailingAddress, int insuredTypeId,
            bool isDeleted, string uuid, string taxId);

        /// <summary>
        /// An insured hangs off the quote, and the result is a DataTable, so one quoteId can yield
        /// several insureds.
        /// </summary>
        DataTable SelectInsuredsByQuoteId(int quoteId, bool showDeleted = false);

        // Licenses (of drivers and additional drivers; licenseNumber arrives encoded)

        int InsertLicense(int driverId, int licenseTypeId, string licenseNumber, string licenseState, int licenseStatusId, int mvrStatusId,
            string verifiedHash, DateTime? dateLicensed, DateTime? intDateLicensed, int monthsLicensed, int monthsLicensedInternationally, bool isDeleted);

        /// <summary>
        /// licenseNumber arrives encoded. dateLicensed and intDateLicensed may be null, while the
        /// month counts beside them are plain ints.
        /// </summary>
        void UpdateLicense(int licenseId, int driverId, int licenseTypeId, string licenseNumber, string licenseState, int licenseStatusId,
            int mvrStatusId, string verifiedHash, DateTime? dateLicensed, DateTime? intDateLicensed, int monthsLicensed,
            int monthsLicensedInternationally, bool isDeleted);

        /// <summary>
        /// Has no showDeleted parameter. Per the Licenses note, driverId can belong to a driver or
        /// to an additional driver.
        /// </summary>
        DataTable SelectLicenseByDriverId(int driverId);

        // Locations

        int InsertLocation(int quoteId, int locationNumber, string address1, string address2, string city, string county, string state,
            string postalCode, string zipFour, bool isDeleted, string verifiedHash, double longitude, double latitude, string geoCodeHash, string uuid,
            bool verificationOverride);

        /// <summary>
        /// verifiedHash and geoCodeHash are plain strings supplied by the caller, next to longitude
        /// and latitude as double.
        /// </summary>
        void UpdateLocation(int locationId, int quoteId, int locationNumber, string address1, string address2, string city, string county,
            string state, string postalCode, string zipFour, bool isDeleted, string verifiedHash, double longitude, double latitude, string geoCodeHash,
            string uuid, bool verificationOverride);

        /// <summary>
        /// locationNumber is an int supplied by the caller, separate from the id that
        /// InsertLocation returns.
        /// </summary>
        DataTable SelectLocationsByQuoteId(int quoteId, bool showDeleted = false);

        // Modifiers

        int InsertModifier(int quoteId, int modifierTypeId, int modifierScopeId, int modifierReference, bool isDeleted);

        /// <summary>
        /// modifierReference is a bare int, like flagReference on underwriting flags, and neither
        /// parameter is typed to a particular record.
        /// </summary>
        void UpdateModifier(int modifierId, int quoteId, int modifierTypeId, int modifierScopeId, int modifierReference, bool isDeleted);

        DataTable SelectModifiersByQuoteId(int quoteId, bool showDeleted = false);

        // Occupations

        int InsertOccupation(int driverId, int categoryId, int subCategoryId, string employerName, string address1, string address2, string city,
            string county, string state, string postalCode, string zipFour, bool isDeleted);

        /// <summary>
        /// Holds the employer's address in the same field order as locations and additional
        /// interests, from address1 through zipFour.
        /// </summary>
        void UpdateOccupation(int occupationId, int driverId, int categoryId, int subCategoryId, string employerName, string address1,
            string address2, string city, string county, string state, string postalCode, string zipFour, bool isDeleted);

        DataTable SelectOccupationsByDriverId(int driverId, bool showDeleted = false);

        // Payment plans

        int InsertPaymentPlan(int quoteId, int paymentPlanListId, decimal downPaymentAmount, decimal monthlyPayment, int numberOfPayments,
            decimal totalPremium, decimal totalFees, bool isDeleted, bool isEft, int downPaymentId, string planDescription);

        /// <summary>
        /// isEft lives on the plan, while the account details go through InsertEFTAccount, which is
        /// keyed by quote rather than by plan.
        /// </summary>
        void UpdatePaymentPlan(int paymentPlanId, int quoteId, int paymentPlanListId, decimal downPaymentAmount, decimal monthlyPayment,
            int numberOfPayments, decimal totalPremium, decimal totalFees, bool isDeleted, bool isEft, int downPaymentId, string planDescription);

        /// <summary>
        /// Its rows supply the paymentPlanId that SelectInstallmentsByPaymentPlanId and
        /// SelectFeesByPaymentPlanId take.
        /// </summary>
        DataTable SelectPaymentPlanByQuoteId(int quoteId, bool showDeleted = false);

        // Installments

        int InsertInstallment(int paymentPlanId, int number, DateTime dueDate, decimal chargedPremium, decimal paid, bool isDeleted);

        /// <summary>
        /// chargedPremium and paid are decimal. dueDate is a DateTime, not a DateTimeOffset as on
        /// the quote.
        /// </summary>
        void UpdateInstallment(int installmentId, int paymentPlanId, int number, DateTime dueDate, decimal chargedPremium, decimal paid, bool isDeleted);

        DataTable SelectInstallmentsByPaymentPlanId(int paymentPlanId, bool showDeleted = false);

        // Third party reports

        int InsertThirdPartyReport(int quoteId, DateTime dateOrdered, int historyId, int sourceId, int reportStatusId, int reportTypeId, bool isDeleted);

        /// <summary>
        /// historyId, sourceId, reportStatusId and reportTypeId are all ints, and dateOrdered is a
        /// non-nullable DateTime.
        /// </summary>
        void UpdateThirdPartyReport(int thirdPartyReportId, int quoteId, DateTime dateOrdered, int historyId, int sourceId, int reportStatusId,
            int reportTypeId, bool isDeleted);

        DataTable SelectThirdPartyReportsByQuoteId(int quoteId, bool showDeleted = false);

        // Underwriting flags

        int InsertUnderwritingFlag(int quoteId, int flagScopeId, int flagListId, int flagReference, bool isDeleted, bool isCleared, string clearedBy,
            DateTime dateCleared, bool hardStop, bool isPrivate, string flagDescription);

        /// <summary>
        /// dateCleared is a non-nullable DateTime even when isCleared is false, so a caller must
        /// still pass some value.
        /// </summary>
        void UpdateUnderwritingFlag(int underwritingFlagId, int quoteId, int flagScopeId, int flagListId, int flagReference, bool isDeleted,
            bool isCleared, string clearedBy, DateTime dateCleared, bool hardStop, bool isPrivate, string flagDescription);

        DataTable SelectUnderwritingFlagsByQuoteId(int quoteId, bool showDeleted = false);

        // Underwriting questions

        int InsertUnderwritingQuestion(int quoteId, int questionListId, bool? answer, string comments, bool isDeleted, bool isProducer);

        /// <summary>
        /// answer is bool?, so a question can be stored as true, false or null.
        /// </summary>
        void UpdateUnderwritingQuestion(int underwritingQuestionId, int quoteId, int questionListId, bool? answer, string comments, bool isDeleted,
            bool isProducer);

        DataTable SelectUnderwritingQuestionsByQuoteId(int quoteId, bool showDeleted = false);

        // Vehicles

        int InsertVehicle(int quoteId, int vehicleNumber, int lookupTypeId, string vin, string vinPattern, int year, string make, string model,
            int bodyTypeId, int performanceTypeId, int primaryUseTypeId, string licensePlate, int oneWayMiles, int annualMileage, int odometerReading,
            int daysCommuting, string color, int garagingAddress, int commutingAddress, string verifiedHash, bool isSalvaged, bool isFlooded,
            bool isDeleted, string uuid, string lossDisposition, int assignedDriver, int cylinders, int antiTheftTypeId, int costNewAmount,
            int actualCashValue, int statedValue, int restraintTypeId, bool isGrayMarket, bool antiLockBrakes, bool isStolen, bool isSevereIssues,
            bool isUsedByOthers, bool daytimeRunningLights, int historyScore, int ownershipTypeId, bool isFourWheelDrive, string licensePlateState,
            string bodyStyle, bool isConvertible, DateTime? purchaseDate, bool highRisk, decimal physicalDamageSurcharge, bool isISOOverride);

        /// <summary>
        /// Takes vehicleId and then InsertVehicle's parameters in the same order. purchaseDate is
        /// the only nullable value, and the cost, cash and stated values are ints.
        /// </summary>
        void UpdateVehicle(int vehicleId, int quoteId, int vehicleNumber, int lookupTypeId, string vin, string vinPattern, int year, string make,
            string model, int bodyTypeId, int performanceTypeId, int primaryUseTypeId, string licensePlate, int oneWayMiles, int annualMileage,
            int odometerReading, int daysCommuting, string color, int garagingAddress, int commutingAddress, string verifiedHash, bool isSalvaged,
            bool isFlooded, bool isDeleted, string uuid, string lossDisposition, int assignedDriver, int cylinders, int antiTheftTypeId,
            int costNewAmount, int actualCashValue, int statedValue, int restraintTypeId, bool isGrayMarket, bool antiLockBrakes, bool isStolen,
            bool isSevereIssues, bool isUsedByOthers, bool daytimeRunningLights, int historyScore, int ownershipTypeId, bool isFourWheelDrive,
            string licensePlateState, string bodyStyle, bool isConvertible, DateTime? purchaseDate, bool highRisk, decimal physicalDamageSurcharge,
            bool isISOOverride);

        /// <summary>
        /// Custom equipment, additional interests, vehicle coverages, symbols and vehicle meta data
        /// are each read per vehicle id from these rows.
        /// </summary>
        DataTable SelectVehiclesByQuoteId(int quoteId, bool showDeleted = false);

        // Violations

        int InsertViolation(int driverId, int sourceId, DateTime incidentDate, DateTime? convictionDate, int dmvPoints, int severityId, bool causedBI,
            bool faultChallenged, bool isDeleted, string uuid, int violationListId, string code, int percentAtFault, bool canChallenge);

        /// <summary>
        /// convictionDate may be null while incidentDate may not, and percentAtFault is an int.
        /// </summary>
        void UpdateViolation(int violationId, int driverId, int sourceId, DateTime incidentDate, DateTime? convictionDate, int dmvPoints,
            int severityId, bool causedBI, bool faultChallenged, bool isDeleted, string uuid, int violationListId, string code, int percentAtFault,
            bool canChallenge);

        DataTable SelectViolationsByDriverId(int driverId, bool showDeleted = false);

        // EFT account (no deleted flag)

        int InsertEFTAccount(int quoteId, string nameOnAccount, string routingNumber, string accountNumber, string token, string ccLastFourDigits,
            string ccExpirationDate, string cardType);

        /// <summary>
        /// The id parameter is named bankAccountId. Alongside routing and account numbers it takes
        /// card fields and a token, all as strings.
        /// </summary>
        void UpdateEFTAccount(int bankAccountId, int quoteId, string nameOnAccount, string routingNumber, string accountNumber, string token,
            string ccLastFourDigits, string ccExpirationDate, string cardType);

        DataTable SelectEFTAccountByQuoteId(int quoteId);

        // Prior insurance

        int InsertPriorInsurance(int quoteId, bool isDeleted, string carrierName, int lapseDays, DateTime expirationDate, string biLimit, string pdLimit);

        /// <summary>
        /// lapseDays is an int, while biLimit and pdLimit are strings, so limits are passed as
        /// text.
        /// </summary>
        void UpdatePriorInsurance(int priorInsuranceId, int quoteId, bool isDeleted, string carrierName, int lapseDays, DateTime expirationDate,
            string biLimit, string pdLimit);

        DataTable SelectPriorInsuranceByQuoteId(int quoteId, bool showDeleted = false);

        // Meta data (policy: column PolicyId holds the quote id)

        int InsertPolicyMetaData(int policyId, string dataName, string dataValue, bool isDeleted);

        /// <summary>
        /// Insert and Update take policyId but the Select takes quoteId, so the same quote id goes
        /// in both places.
        /// </summary>
        void UpdatePolicyMetaData(int policyMetaDataId, int policyId, string dataName, string dataValue, bool isDeleted);

        DataTable SelectPolicyMetaDataByQuoteId(int quoteId, bool showDeleted = false);

        /// <summary>
        /// Driver meta data is a pair of name and value strings for each driver. dataValue carries
        /// no type, so callers convert it themselves.
        /// </summary>
        int InsertDriverMetaData(int driverId, string dataName, string dataValue, bool isDeleted);

        void UpdateDriverMetaData(int driverMetaDataId, int driverId, string dataName, string dataValue, bool isDeleted);

        DataTable SelectDriverMetaDataByDriverId(int driverId, bool showDeleted = false);

        /// <summary>
        /// Has the same name-and-value shape as driver and policy meta data, keyed by vehicleId.
        /// </summary>
        int InsertVehicleMetaData(int vehicleId, string dataName, string dataValue, bool isDeleted);

        void UpdateVehicleMetaData(int vehicleMetaDataId, int vehicleId, string dataName, string dataValue, bool isDeleted);

        DataTable SelectVehicleMetaDataByVehicleId(int vehicleId, bool showDeleted = false);

        // Documents

        int InsertPolicyDocuments(int quoteId, string name, DateTime createdDate, string printStatus, string language, bool isViewed,
            bool isElectronicDocumentDisplay, string businessPurpose, bool isDeleted);

        /// <summary>
        /// The fields mirror IDocument apart from UuId, and documentId corresponds to that
        /// interface's DocumentId.
        /// </summary>
        void UpdatePolicyDocuments(int documentId, int quoteId, string name, DateTime createdDate, string printStatus, string language, bool isViewed,
            bool isElectronicDocumentDisplay, string businessPurpose, bool isDeleted);

        /// <summary>
        /// Takes a policyId, although InsertPolicyDocuments and UpdatePolicyDocuments take quoteId.
        /// </summary>
        DataTable SelectDocumentsByPolicyId(int policyId, bool showDeleted = false);

        // Attachments

        int InsertPolicyAttachments(int quoteId, string fileName, long fileSize, string url, bool isDeleted);

        /// <summary>
        /// fileSize is a long, the only long in this interface, and url is a plain string.
        /// </summary>
        void UpdatePolicyAttachments(int attachmentId, int quoteId, string fileName, long fileSize, string url, bool isDeleted);

        DataTable SelectPolicyAttachmentsByQuoteId(int quoteId, bool showDeleted = false);

        // Validations

        int InsertValidation(int quoteId, int scope, int subjectId, bool isApproved, DateTime dateApproved, int approvedBy, string ruleName,
            string errorMessage, bool isDeleted);

        /// <summary>
        /// scope and subjectId are ints, and dateApproved is non-nullable even when isApproved is
        /// false.
        /// </summary>
        void UpdateValidation(int validationId, int quoteId, int scope, int subjectId, bool isApproved, DateTime dateApproved, int approvedBy,
            string ruleName, string errorMessage, bool isDeleted);

        DataTable SelectValidationsByQuoteId(int quoteId, bool showDeleted = false);

        // Existing damages

        int InsertExistingDamage(int vehicleId, int damageEstimate, string damageDescription, bool isDeleted);

        /// <summary>
        /// damageEstimate is an int, unlike the decimal amounts on coverages, payments and plans.
        /// </summary>
        void UpdateExistingDamage(int existingDamageId, int vehicleId, int damageEstimate, string damageDescription, bool isDeleted);

        /// <summary>
        /// Keyed by the damage record's own id and has no showDeleted, unlike the other child
        /// Selects, which take the parent's id.
        /// </summary>
        DataTable SelectExistingDamageByExistingDamageId(int existingDamageId);

        // Additional drivers (ids from the drivers' sequence)

        int InsertAdditionalDriver(int quoteId, string firstName, string lastName, string action, string match, bool isDeleted, DateTime dateOfBirth);

        /// <summary>
        /// Shorter than UpdateDriver: it has no driver number, license or tax fields, and action
        /// and match are strings.
        /// </summary>
        void UpdateAdditionalDriver(int additionalDriverId, int quoteId, string firstName, string lastName, string action, string match, bool isDeleted,
            DateTime dateOfBirth);

        /// <summary>
        /// Has no showDeleted parameter, and these drivers come back separately from
        /// SelectDriversByQuoteId.
        /// </summary>
        DataTable SelectAdditionalDriversByQuoteId(int quoteId);

        /// <summary>
        /// driverId takes the id that InsertAdditionalDriver returned. This violation has no
        /// points, severity or fault fields.
        /// </summary>
        int InsertAdditionalDriverViolation(int driverId, int sourceId, DateTime incidentDate, DateTime? convictionDate, bool isDeleted, int violationListId);

        void UpdateAdditionalDriverViolation(int violationId, int driverId, int sourceId, DateTime incidentDate, DateTime? convictionDate, bool isDeleted,
            int violationListId);

        /// <summary>
        /// Has no showDeleted parameter, like the additional drivers themselves.
        /// </summary>
        DataTable SelectAdditionalDriverViolationsByDriverId(int driverId);

        // Vehicle symbols

        int InsertVehicleSymbol(int vehicleId, int vehicleSymbolTypeId, string value, bool isDeleted);

        /// <summary>
        /// Takes vehicleSymbolTypeId before vehicleId, the reverse of InsertVehicleSymbol's order,
        /// so arguments copied from an Insert call must be swapped.
        /// </summary>
        void UpdateVehicleSymbol(int vehicleSymbolId, int vehicleSymbolTypeId, int vehicleId, string value, bool isDeleted);

        /// <summary>
        /// Read per vehicle. Each row's kind comes from vehicleSymbolTypeId, and its value is
        /// stored as a string.
        /// </summary>
        DataTable SelectVehicleSymbolsByVehicleId(int vehicleId, bool showDeleted = false);
    }
}
