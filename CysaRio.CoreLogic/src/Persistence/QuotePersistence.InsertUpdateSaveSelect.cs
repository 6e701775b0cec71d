/*
 * Maps quote entities and their child records to and from the Layer object: each Insert passes the
 * entity's fields to Layer and writes the returned id back onto the entity, each Update sends that
 * id with the same fields, and each Save picks between the two by whether the id is still 0.
 * Selects turn Layer's DataTable into entities through BuildList or BuildFirst, which give null
 * when there are no rows. SaveClaim, SaveDriver, SaveVehicle and SaveAdditionalDriver save the
 * parent first, then stamp its id onto each child before saving it; the matching selects load
 * children per parent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Builds every row; no rows gives null, as the other selects do.
        /// </summary>
        private static List<T> BuildList<T>(DataTable data, Func<DataRow, T> build)
        {
            // Callers of BuildList get null rather than an empty list, so each must check; Search
            // and the child loads in the parent selects turn that null into an empty list.
            if (data.IsNullOrEmpty())
                return null;
            // Builds one entity per row in table order; an exception thrown by build for any row
            // stops the whole call and no partial list is returned.
            return data.AsEnumerable().Select(build).ToList();
        }

        /// <summary>
        /// Used where one record per parent is expected: only Rows[0] is built and any further rows
        /// are dropped, so if Layer returns two licence rows for a driver, the first one wins. The
        /// class constraint lets null stand for no rows.
        /// </summary>
        private static T BuildFirst<T>(DataTable data, Func<DataRow, T> build) where T : class
        {
            return data.IsNullOrEmpty() ? null : build(data.Rows[0]);
        }

        #region Quotes

        /// <summary>
        /// Callers choose between InsertQuote and UpdateQuote themselves, since no id check is made
        /// here; after this call quote.QuoteId holds the id Layer returned.
        /// </summary>
        public virtual void InsertQuote(IQuote quote)
        {
            // Arguments are positional and must match Layer.InsertQuote's order; UpdateQuote sends
            // the same list with QuoteId in front, so a field added to one should go into the
            // other at the same place.
            quote.QuoteId = Layer.InsertQuote(quote.QuoteTypeId, quote.BinderNumber, quote.QuoteStatusId, quote.WorkflowId, quote.ProgramId,
                quote.ProgramVersionId, quote.Term, quote.EffectiveDate, quote.InputBy, quote.DocumentOptionId, quote.GaragingAddress,
                quote.MailingAddress, quote.IsMotorClub, quote.RemoteAddress, quote.PaymentLogId, quote.AgencyId, quote.RequestId, quote.OptIn,
                quote.DateSubmitted, quote.AgentId, quote.ProducerCode, quote.PolicyNumber, quote.PolicyId, quote.PolicyStatusId,
                quote.RenewalNumber, quote.TransactionEffectiveDate, quote.TransactionReason, quote.IsRated, quote.AgencyCode,
                quote.AgencyOfficeCode, quote.DiamondPolicyImageNumber, quote.DiamondVersionId, quote.PermissiveUse);
        }

        /// <summary>
        /// Relies on quote.QuoteId already being set by InsertQuote or a load; with 0 it still
        /// calls Layer.UpdateQuote.
        /// </summary>
        public virtual void UpdateQuote(IQuote quote)
        {
            Layer.UpdateQuote(quote.QuoteId, quote.QuoteTypeId, quote.BinderNumber, quote.QuoteStatusId, quote.WorkflowId, quote.ProgramId,
                quote.ProgramVersionId, quote.Term, quote.EffectiveDate, quote.InputBy, quote.DocumentOptionId, quote.GaragingAddress,
                quote.MailingAddress, quote.IsMotorClub, quote.RemoteAddress, quote.PaymentLogId, quote.AgencyId, quote.RequestId, quote.OptIn,
                quote.DateSubmitted, quote.AgentId, quote.ProducerCode, quote.PolicyNumber, quote.PolicyId, quote.PolicyStatusId,
                quote.RenewalNumber, quote.TransactionEffectiveDate, quote.TransactionReason, quote.IsRated, quote.AgencyCode,
                quote.AgencyOfficeCode, quote.DiamondPolicyImageNumber, quote.DiamondVersionId, quote.PermissiveUse);
        }

        /// <summary>
        /// No match gives an empty list (a successful search), not null.
        /// </summary>
        public virtual List<IQuote> Search(IQuoteSearchRequest request)
        {
            // Every search field is forwarded as it is, so how empty or default values filter the
            // results is decided by Layer.Search.
            var data = Layer.Search(request.QuoteId, request.InsuredFirstName, request.InsuredLastName, request.QuoteStarted,
                request.ProducerCode, request.IsEndorsement, request.FromDate);
            // The ?? turns BuildList's null into an empty list, so a search with no match returns
            // a list of length 0.
            return BuildList(data, BuildQuote) ?? new List<IQuote>();
        }

        #endregion

        #region Additional Interests

        public virtual void InsertAdditionalInterest(IAdditionalInterest item)
        {
            // Latitude, Longitude, DiamondId and the date fields of the entity are not among these
            // arguments, so this call does not write them.
            item.AdditionalInterestId = Layer.InsertAdditionalInterest(item.VehicleId, item.ListId, item.Name, item.Address1, item.Address2,
                item.City, item.County, item.State, item.PostalCode, item.ZipFour, item.InterestTypeId, item.IsDeleted, item.Uuid);
        }

        public virtual void UpdateAdditionalInterest(IAdditionalInterest item)
        {
            Layer.UpdateAdditionalInterest(item.AdditionalInterestId, item.VehicleId, item.ListId, item.Name, item.Address1, item.Address2,
                item.City, item.County, item.State, item.PostalCode, item.ZipFour, item.InterestTypeId, item.IsDeleted, item.Uuid);
        }

        public virtual void SaveAdditionalInterest(IAdditionalInterest item)
        {
            // Zero is the only new-record marker: a fresh entity keeps the int default of 0 and a
            // loaded one carries its key. Example: an interest with id 0 is inserted and gets,
            // say, 57 from Layer; a second Save of the same object sees 57 and updates that row.
            if (item.AdditionalInterestId == 0)
                InsertAdditionalInterest(item);
            else
                UpdateAdditionalInterest(item);
        }

        public virtual List<IAdditionalInterest> SelectAdditionalInterestsByVehicleId(int vehicleId, bool showDeleted = false)
        {
            // showDeleted defaults to false and is forwarded to Layer; a vehicle with no interests
            // gives null here.
            return BuildList(Layer.SelectAdditionalInterestsByVehicleId(vehicleId, showDeleted), BuildAdditionalInterest);
        }

        #endregion

        #region Claims

        public virtual void InsertClaim(IClaim claim)
        {
            // The generated ClaimId is written back so SaveClaim can copy it onto the claimants
            // and payments that follow.
            claim.ClaimId = Layer.InsertClaim(claim.QuoteId, claim.Uuid, claim.CarrierId, claim.ClaimAssociation, claim.ClaimSequenceNumber,
                claim.ClaimNumber, claim.CLUEFileNumber, claim.AtFaultIndicator, claim.DriverChallengeable, claim.FaultChallengeable,
                claim.Chargeable, claim.LossDate, claim.IsSubject, claim.ViolationAssigned, claim.SourceId, claim.VehicleMake, claim.VehicleModel,
                claim.VehicleVIN, claim.PolicyHolderNumber, claim.OperatorNumber, claim.IsDeleted);
        }

        public virtual void UpdateClaim(IClaim claim)
        {
            // Sends the same fields as InsertClaim with ClaimId first; the two argument lists must
            // stay in step.
            Layer.UpdateClaim(claim.ClaimId, claim.QuoteId, claim.Uuid, claim.CarrierId, claim.ClaimAssociation, claim.ClaimSequenceNumber,
                claim.ClaimNumber, claim.CLUEFileNumber, claim.AtFaultIndicator, claim.DriverChallengeable, claim.FaultChallengeable,
                claim.Chargeable, claim.LossDate, claim.IsSubject, claim.ViolationAssigned, claim.SourceId, claim.VehicleMake, claim.VehicleModel,
                claim.VehicleVIN, claim.PolicyHolderNumber, claim.OperatorNumber, claim.IsDeleted);
        }

        /// <summary>
        /// Saves the claim, then its claimants and payments under the claim's id.
        /// </summary>
        public virtual void SaveClaim(IClaim claim)
        {
            // The claim is saved before its children because a new claim's ClaimId is 0 until
            // InsertClaim returns; children saved earlier would carry 0 as their claim id.
            if (claim.ClaimId == 0)
                InsertClaim(claim);
            else
                UpdateClaim(claim);

            // A null Claimants list is skipped by ?.; each claimant's ClaimId is overwritten with
            // the parent's id, then SaveClaimant inserts or updates by the claimant's own
            // ClaimantId.
            claim.Claimants?.ForEach(X =>
            {
                X.ClaimId = claim.ClaimId;
                SaveClaimant(X);
            });
            // Payments follow the claimants and use the same pattern, each one saved with its own
            // Layer call.
            claim.ClaimPayments?.ForEach(X =>
            {
                X.ClaimId = claim.ClaimId;
                SaveClaimPayment(X);
            });
        }

        public virtual List<IClaim> SelectClaimsByQuoteId(int quoteId, bool showDeleted = false)
        {
            // With no claims BuildList gives null, and that null is returned as it is; only the
            // child lists are swapped for empty ones.
            var claims = BuildList(Layer.SelectClaimsByQuoteId(quoteId, showDeleted), BuildClaim);
            // Each claim costs two further Layer calls, and showDeleted is passed down so deleted
            // claimants and payments appear only when deleted claims do.
            claims?.ForEach(X =>
            {
                X.Claimants = SelectClaimantsByClaimId(X.ClaimId, showDeleted) ?? new List<IClaimant>();
                X.ClaimPayments = SelectClaimPaymentsByClaimId(X.ClaimId, showDeleted) ?? new List<IClaimPayment>();
            });
            return claims;
        }

        #endregion

        #region Claimants

        /// <summary>
        /// LicenseInfo is optional: ?. passes null for both licence number and licence state when
        /// the claimant has none.
        /// </summary>
        public virtual void InsertClaimant(IClaimant claimant)
        {
            // The licence number is stored as given: BuildClaimant does not decode it.
            claimant.ClaimantId = Layer.InsertClaimant(claimant.ClaimId, claimant.Uuid, claimant.DriverNumber, claimant.DriverAction,
                claimant.LicenseInfo?.LicenseNumber, claimant.LicenseInfo?.LicenseState, claimant.Title, claimant.FirstName, claimant.MiddleName,
                claimant.LastName, claimant.Suffix, claimant.DateOfBirth, claimant.Gender, Encode(claimant.TaxId), claimant.IsDeleted);
        }

        public virtual void UpdateClaimant(IClaimant claimant)
        {
            // TaxId goes through Encode here as in InsertClaimant, so both paths hand Layer the
            // tax id in the same form.
            Layer.UpdateClaimant(claimant.ClaimantId, claimant.ClaimId, claimant.Uuid, claimant.DriverNumber, claimant.DriverAction,
                claimant.LicenseInfo?.LicenseNumber, claimant.LicenseInfo?.LicenseState, claimant.Title, claimant.FirstName, claimant.MiddleName,
                claimant.LastName, claimant.Suffix, claimant.DateOfBirth, claimant.Gender, Encode(claimant.TaxId), claimant.IsDeleted);
        }

        public virtual void SaveClaimant(IClaimant claimant)
        {
            if (claimant.ClaimantId == 0)
                InsertClaimant(claimant);
            else
                UpdateClaimant(claimant);
        }

        public virtual List<IClaimant> SelectClaimantsByClaimId(int claimId, bool showDeleted = false)
        {
            // A claim with no claimants gives null; SelectClaimsByQuoteId replaces that with an
            // empty list.
            return BuildList(Layer.SelectClaimantsByClaimId(claimId, showDeleted), BuildClaimant);
        }

        #endregion

        #region Claim Payments

        public virtual void InsertClaimPayment(IClaimPayment payment)
        {
            // ClaimId must hold the owning claim's id before this call; SaveClaim sets it.
            payment.ClaimPaymentId = Layer.InsertClaimPayment(payment.ClaimId, payment.AmountPaid, payment.Disposition, payment.ClaimType,
                payment.IsDeleted, payment.Uuid);
        }

        public virtual void UpdateClaimPayment(IClaimPayment payment)
        {
            Layer.UpdateClaimPayment(payment.ClaimPaymentId, payment.ClaimId, payment.AmountPaid, payment.Disposition, payment.ClaimType,
                payment.IsDeleted, payment.Uuid);
        }

        public virtual void SaveClaimPayment(IClaimPayment payment)
        {
            if (payment.ClaimPaymentId == 0)
                InsertClaimPayment(payment);
            else
                UpdateClaimPayment(payment);
        }

        public virtual List<IClaimPayment> SelectClaimPaymentsByClaimId(int claimId, bool showDeleted = false)
        {
            // A claim with no payments gives null; SelectClaimsByQuoteId replaces that with an
            // empty list.
            return BuildList(Layer.SelectClaimPaymentsByClaimId(claimId, showDeleted), BuildClaimPayment);
        }

        #endregion

        #region Coverages

        public virtual void InsertCoverage(ICoverage coverage)
        {
            // Quote-level coverage: VehicleId is not passed, so the row is tied only to QuoteId;
            // coverages saved through SaveVehicle go to InsertVehicleCoverage instead.
            coverage.CoverageId = Layer.InsertCoverage(coverage.QuoteId, coverage.CoverageCodeId, coverage.CoverageLimitId,
                coverage.CoverageOptions, coverage.Premium, coverage.Calculation, coverage.IsDeleted, coverage.PremiumChange, coverage.InitialPremium);
        }

        public virtual void UpdateCoverage(ICoverage coverage)
        {
            Layer.UpdateCoverage(coverage.CoverageId, coverage.QuoteId, coverage.CoverageCodeId, coverage.CoverageLimitId,
                coverage.CoverageOptions, coverage.Premium, coverage.Calculation, coverage.IsDeleted, coverage.PremiumChange, coverage.InitialPremium);
        }

        public virtual void SaveCoverage(ICoverage coverage)
        {
            // Coverages share CoverageId between the quote and vehicle paths, so the same id test
            // decides insert or update in both.
            if (coverage.CoverageId == 0)
                InsertCoverage(coverage);
            else
                UpdateCoverage(coverage);
        }

        public virtual List<ICoverage> SelectCoveragesByQuoteId(int quoteId, bool showDeleted = false)
        {
            // Quote and vehicle coverage rows are both built by BuildCoverage into the same
            // ICoverage type.
            return BuildList(Layer.SelectCoveragesByQuoteId(quoteId, showDeleted), BuildCoverage);
        }

        public virtual void InsertVehicleCoverage(ICoverage coverage)
        {
            // Mirrors InsertCoverage but keys the row by VehicleId and does not pass QuoteId.
            coverage.CoverageId = Layer.InsertVehicleCoverage(coverage.VehicleId, coverage.CoverageCodeId, coverage.CoverageLimitId,
                coverage.CoverageOptions, coverage.Premium, coverage.Calculation, coverage.IsDeleted, coverage.PremiumChange, coverage.InitialPremium);
        }

        public virtual void UpdateVehicleCoverage(ICoverage coverage)
        {
            Layer.UpdateVehicleCoverage(coverage.CoverageId, coverage.VehicleId, coverage.CoverageCodeId, coverage.CoverageLimitId,
                coverage.CoverageOptions, coverage.Premium, coverage.Calculation, coverage.IsDeleted, coverage.PremiumChange, coverage.InitialPremium);
        }

        public virtual void SaveVehicleCoverage(ICoverage coverage)
        {
            // Reached from SaveVehicle after the vehicle's id has been copied onto the coverage.
            if (coverage.CoverageId == 0)
                InsertVehicleCoverage(coverage);
            else
                UpdateVehicleCoverage(coverage);
        }

        public virtual List<ICoverage> SelectCoveragesByVehicleId(int vehicleId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectCoveragesByVehicleId(vehicleId, showDeleted), BuildCoverage);
        }

        #endregion

        #region Custom Equipment

        public virtual void InsertCustomEquipment(ICustomEquipment equipment)
        {
            // VehicleId must already be set; SaveVehicle stamps it before calling
            // SaveCustomEquipment.
            equipment.CustomEquipmentId = Layer.InsertCustomEquipment(equipment.VehicleId, equipment.ItemDescription, equipment.ItemValue,
                equipment.IsDeleted, equipment.Uuid);
        }

        public virtual void UpdateCustomEquipment(ICustomEquipment equipment)
        {
            Layer.UpdateCustomEquipment(equipment.CustomEquipmentId, equipment.VehicleId, equipment.ItemDescription, equipment.ItemValue,
                equipment.IsDeleted, equipment.Uuid);
        }

        public virtual void SaveCustomEquipment(ICustomEquipment equipment)
        {
            if (equipment.CustomEquipmentId == 0)
                InsertCustomEquipment(equipment);
            else
                UpdateCustomEquipment(equipment);
        }

        public virtual List<ICustomEquipment> SelectCustomEquipmentByVehicleId(int vehicleId, bool showDeleted = false)
        {
            // Gives null when the vehicle has no equipment; SelectVehiclesByQuoteId replaces that
            // with an empty list.
            return BuildList(Layer.SelectCustomEquipmentByVehicleId(vehicleId, showDeleted), BuildCustomEquipment);
        }

        #endregion

        #region Drivers

        public virtual void InsertDriver(IDriver driver)
        {
            // TaxId goes through Encode; the licence, violations, occupations and metadata are not
            // written here but by SaveDriver once the id is known.
            driver.DriverId = Layer.InsertDriver(driver.QuoteId, driver.DriverNumber, driver.FirstName, driver.MiddleName, driver.LastName,
                driver.Suffix, driver.DateOfBirth, driver.Gender, driver.MaritalStatusId, driver.RelationshipId, driver.IsExcluded, driver.IsDeleted,
                driver.Uuid, driver.OccupationalStatusId, driver.SR22Requested, Encode(driver.TaxId), driver.MVRStatusId, driver.IsDistantStudent,
                driver.IsGoodDriver, driver.IsGoodStudent, driver.IsTrainingCredit, driver.TrainingCompletionDate);
        }

        public virtual void UpdateDriver(IDriver driver)
        {
            Layer.UpdateDriver(driver.DriverId, driver.QuoteId, driver.DriverNumber, driver.FirstName, driver.MiddleName, driver.LastName,
                driver.Suffix, driver.DateOfBirth, driver.Gender, driver.MaritalStatusId, driver.RelationshipId, driver.IsExcluded, driver.IsDeleted,
                driver.Uuid, driver.OccupationalStatusId, driver.SR22Requested, Encode(driver.TaxId), driver.MVRStatusId, driver.IsDistantStudent,
                driver.IsGoodDriver, driver.IsGoodStudent, driver.IsTrainingCredit, driver.TrainingCompletionDate);
        }

        /// <summary>
        /// Saves the driver, then its licence, violations, occupations and metadata under the driver's id.
        /// </summary>
        public virtual void SaveDriver(IDriver driver)
        {
            // The driver is saved first so DriverId is non-zero before it is copied onto the
            // licence and the child lists.
            if (driver.DriverId == 0)
                InsertDriver(driver);
            else
                UpdateDriver(driver);

            // Only a non-null licence is saved; when LicenseInfo is null no licence call is made
            // at all.
            if (driver.LicenseInfo != null)
            {
                driver.LicenseInfo.DriverId = driver.DriverId;
                SaveLicense(driver.LicenseInfo);
            }
            // Each violation is pointed at this driver before SaveViolation, which inserts when
            // ViolationId is 0 and updates otherwise.
            driver.Violations?.ForEach(X =>
            {
                X.DriverId = driver.DriverId;
                SaveViolation(X);
            });
            driver.Occupations?.ForEach(X =>
            {
                X.DriverId = driver.DriverId;
                SaveOccupation(X);
            });
            // Metadata links by ParentId rather than DriverId and goes through SaveDriverMetaData,
            // so it is stored as driver metadata, not policy or vehicle metadata.
            driver.MetaData?.ForEach(X =>
            {
                X.ParentId = driver.DriverId;
                SaveDriverMetaData(X);
            });
        }

        public virtual List<IDriver> SelectDriversByQuoteId(int quoteId, bool showDeleted = false)
        {
            // No drivers gives null, which is returned as it is; the ?. below then does nothing.
            var drivers = BuildList(Layer.SelectDriversByQuoteId(quoteId, showDeleted), BuildDriver);
            drivers?.ForEach(X =>
            {
                // The licence is loaded without showDeleted and can come back null, so unlike the
                // lists below it is not replaced with an empty object.
                X.LicenseInfo = SelectLicenseByDriverId(X.DriverId);
                // Each list defaults to empty so callers can iterate without null checks; every
                // driver costs four Layer calls on top of the driver select.
                X.Violations = SelectViolationsByDriverId(X.DriverId, showDeleted) ?? new List<IViolation>();
                X.Occupations = SelectOccupationsByDriverId(X.DriverId, showDeleted) ?? new List<IOccupation>();
                X.MetaData = SelectDriverMetaDataByDriverId(X.DriverId, showDeleted) ?? new List<IMetaData>();
            });
            return drivers;
        }

        #endregion

        #region Fees

        public virtual void InsertFee(IFee fee)
        {
            // The fee is tied to an installment by InstallmentId, while SelectFeesByPaymentPlanId
            // reads fees back by payment plan id.
            fee.FeeId = Layer.InsertFee(fee.InstallmentId, fee.Description, fee.Amount, fee.IsDeleted);
        }

        public virtual void UpdateFee(IFee fee)
        {
            Layer.UpdateFee(fee.FeeId, fee.InstallmentId, fee.Description, fee.Amount, fee.IsDeleted);
        }

        public virtual void SaveFee(IFee fee)
        {
            if (fee.FeeId == 0)
                InsertFee(fee);
            else
                UpdateFee(fee);
        }

        public virtual List<IFee> SelectFeesByPaymentPlanId(int paymentPlanId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectFeesByPaymentPlanId(paymentPlanId, showDeleted), BuildFee);
        }

        #endregion

        #region Insureds

        public virtual void InsertInsured(IInsured insured)
        {
            // TaxId goes through Encode, as for drivers and claimants; MailingAddress is handed to
            // Layer as one object rather than as separate fields.
            insured.InsuredId = Layer.InsertInsured(insured.QuoteId, insured.FirstName, insured.MiddleName, insured.LastName, insured.Suffix,
                insured.CellPhone, insured.HomePhone, insured.WorkPhone, insured.WorkExtension, insured.Email, insured.CustomerId,
                insured.MailingAddress, insured.InsuredTypeId, insured.IsDeleted, insured.Uuid, Encode(insured.TaxId));
        }

        public virtual void UpdateInsured(IInsured insured)
        {
            Layer.UpdateInsured(insured.InsuredId, insured.QuoteId, insured.FirstName, insured.MiddleName, insured.LastName, insured.Suffix,
                insured.CellPhone, insured.HomePhone, insured.WorkPhone, insured.WorkExtension, insured.Email, insured.CustomerId,
                insured.MailingAddress, insured.InsuredTypeId, insured.IsDeleted, insured.Uuid, Encode(insured.TaxId));
        }

        public virtual void SaveInsured(IInsured insured)
        {
            if (insured.InsuredId == 0)
                InsertInsured(insured);
            else
                UpdateInsured(insured);
        }

        public virtual List<IInsured> SelectInsuredsByQuoteId(int quoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectInsuredsByQuoteId(quoteId, showDeleted), BuildInsured);
        }

        #endregion

        #region Licenses

        public virtual void InsertLicense(ILicense license)
        {
            // LicenseNumber goes through Encode on insert and update alike; DriverId must already
            // hold the owner's id, which SaveDriver and SaveAdditionalDriver set.
            license.LicenseId = Layer.InsertLicense(license.DriverId, license.LicenseTypeId, Encode(license.LicenseNumber), license.LicenseState,
                license.LicenseStatusId, license.MVRStatusId, license.VerifiedHash, license.DateLicensed, license.IntDateLicensed,
                license.MonthsLicensed, license.MonthsLicensedInternationally, license.IsDeleted);
        }

        public virtual void UpdateLicense(ILicense license)
        {
            Layer.UpdateLicense(license.LicenseId, license.DriverId, license.LicenseTypeId, Encode(license.LicenseNumber), license.LicenseState,
                license.LicenseStatusId, license.MVRStatusId, license.VerifiedHash, license.DateLicensed, license.IntDateLicensed,
                license.MonthsLicensed, license.MonthsLicensedInternationally, license.IsDeleted);
        }

        public virtual void SaveLicense(ILicense license)
        {
            if (license.LicenseId == 0)
                InsertLicense(license);
            else
                UpdateLicense(license);
        }

        public virtual ILicense SelectLicenseByDriverId(int driverId)
        {
            // Single-record select with no showDeleted parameter; gives null when the driver has
            // no licence row, and the first row when there are several.
            return BuildFirst(Layer.SelectLicenseByDriverId(driverId), BuildLicense);
        }

        #endregion

        #region Locations

        public virtual void InsertLocation(ILocation location)
        {
            // Longitude is passed before Latitude here and in UpdateLocation; keeping that order
            // is needed for the values to land in the right Layer parameters.
            location.LocationId = Layer.InsertLocation(location.QuoteId, location.LocationNumber, location.Address1, location.Address2,
                location.City, location.County, location.State, location.PostalCode, location.ZipFour, location.IsDeleted, location.VerifiedHash,
                location.Longitude, location.Latitude, location.GeoCodeHash, location.Uuid, location.VerificationOverride);
        }

        public virtual void UpdateLocation(ILocation location)
        {
            Layer.UpdateLocation(location.LocationId, location.QuoteId, location.LocationNumber, location.Address1, location.Address2,
                location.City, location.County, location.State, location.PostalCode, location.ZipFour, location.IsDeleted, location.VerifiedHash,
                location.Longitude, location.Latitude, location.GeoCodeHash, location.Uuid, location.VerificationOverride);
        }

        public virtual void SaveLocation(ILocation location)
        {
            if (location.LocationId == 0)
                InsertLocation(location);
            else
                UpdateLocation(location);
        }

        public virtual List<ILocation> SelectLocationsByQuoteId(int quoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectLocationsByQuoteId(quoteId, showDeleted), BuildLocation);
        }

        #endregion

        #region Modifiers

        public virtual void InsertModifier(IModifier modifier)
        {
            // QuoteId ties the modifier to its quote; SelectModifiersByQuoteId reads it back by
            // the same id.
            modifier.ModifierId = Layer.InsertModifier(modifier.QuoteId, modifier.ModifierTypeId, modifier.ModifierScopeId,
                modifier.ModifierReference, modifier.IsDeleted);
        }

        public virtual void UpdateModifier(IModifier modifier)
        {
            Layer.UpdateModifier(modifier.ModifierId, modifier.QuoteId, modifier.ModifierTypeId, modifier.ModifierScopeId,
                modifier.ModifierReference, modifier.IsDeleted);
        }

        public virtual void SaveModifier(IModifier modifier)
        {
            if (modifier.ModifierId == 0)
                InsertModifier(modifier);
            else
                UpdateModifier(modifier);
        }

        public virtual List<IModifier> SelectModifiersByQuoteId(int quoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectModifiersByQuoteId(quoteId, showDeleted), BuildModifier);
        }

        #endregion

        #region Occupations

        public virtual void InsertOccupation(IOccupation occupation)
        {
            // DriverId must already be set; SaveDriver stamps it before calling SaveOccupation.
            occupation.OccupationId = Layer.InsertOccupation(occupation.DriverId, occupation.CategoryId, occupation.SubCategoryId,
                occupation.EmployerName, occupation.Address1, occupation.Address2, occupation.City, occupation.County, occupation.State,
                occupation.PostalCode, occupation.ZipFour, occupation.IsDeleted);
        }

        public virtual void UpdateOccupation(IOccupation occupation)
        {
            Layer.UpdateOccupation(occupation.OccupationId, occupation.DriverId, occupation.CategoryId, occupation.SubCategoryId,
                occupation.EmployerName, occupation.Address1, occupation.Address2, occupation.City, occupation.County, occupation.State,
                occupation.PostalCode, occupation.ZipFour, occupation.IsDeleted);
        }

        public virtual void SaveOccupation(IOccupation occupation)
        {
            if (occupation.OccupationId == 0)
                InsertOccupation(occupation);
            else
                UpdateOccupation(occupation);
        }

        public virtual List<IOccupation> SelectOccupationsByDriverId(int driverId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectOccupationsByDriverId(driverId, showDeleted), BuildOccupation);
        }

        #endregion

        #region Payment Plans and Installments

        public virtual void InsertPaymentPlan(IPaymentPlan plan)
        {
            // DownPaymentId and PlanDescription come last, after IsEft; UpdatePaymentPlan uses the
            // same order after PaymentPlanId.
            plan.PaymentPlanId = Layer.InsertPaymentPlan(plan.QuoteId, plan.PaymentPlanListId, plan.DownPaymentAmount, plan.MonthlyPayment,
                plan.NumberOfPayments, plan.TotalPremium, plan.TotalFees, plan.IsDeleted, plan.IsEft, plan.DownPaymentId, plan.PlanDescription);
        }

        public virtual void UpdatePaymentPlan(IPaymentPlan plan)
        {
            Layer.UpdatePaymentPlan(plan.PaymentPlanId, plan.QuoteId, plan.PaymentPlanListId, plan.DownPaymentAmount, plan.MonthlyPayment,
                plan.NumberOfPayments, plan.TotalPremium, plan.TotalFees, plan.IsDeleted, plan.IsEft, plan.DownPaymentId, plan.PlanDescription);
        }

        public virtual void SavePaymentPlan(IPaymentPlan plan)
        {
            if (plan.PaymentPlanId == 0)
                InsertPaymentPlan(plan);
            else
                UpdatePaymentPlan(plan);
        }

        public virtual IPaymentPlan SelectPaymentPlanByQuoteId(int quoteId)
        {
            // A quote is read as having one plan: BuildFirst keeps the first row and drops the
            // rest, and no showDeleted flag is offered.
            return BuildFirst(Layer.SelectPaymentPlanByQuoteId(quoteId), BuildPaymentPlan);
        }

        public virtual void InsertInstallment(IInstallment installment)
        {
            // Installments are keyed by PaymentPlanId, so the plan must be saved first to have a
            // non-zero id; no method in this class chains the two, so callers order those saves.
            installment.InstallmentId = Layer.InsertInstallment(installment.PaymentPlanId, installment.Number, installment.DueDate,
                installment.ChargedPremium, installment.Paid, installment.IsDeleted);
        }

        public virtual void UpdateInstallment(IInstallment installment)
        {
            Layer.UpdateInstallment(installment.InstallmentId, installment.PaymentPlanId, installment.Number, installment.DueDate,
                installment.ChargedPremium, installment.Paid, installment.IsDeleted);
        }

        public virtual void SaveInstallment(IInstallment installment)
        {
            if (installment.InstallmentId == 0)
                InsertInstallment(installment);
            else
                UpdateInstallment(installment);
        }

        public virtual List<IInstallment> SelectInstallmentsByPaymentPlanId(int paymentPlanId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectInstallmentsByPaymentPlanId(paymentPlanId, showDeleted), BuildInstallment);
        }

        #endregion

        #region Third Party Reports

        public virtual void InsertThirdPartyReport(IThirdPartyReport report)
        {
            // QuoteId ties the report to its quote; the generated ThirdPartyReportId is written
            // back so a later SaveThirdPartyReport updates instead of inserting again.
            report.ThirdPartyReportId = Layer.InsertThirdPartyReport(report.QuoteId, report.DateOrdered, report.HistoryId, report.SourceId,
                report.ReportStatusId, report.ReportTypeId, report.IsDeleted);
        }

        public virtual void UpdateThirdPartyReport(IThirdPartyReport report)
        {
            Layer.UpdateThirdPartyReport(report.ThirdPartyReportId, report.QuoteId, report.DateOrdered, report.HistoryId, report.SourceId,
                report.ReportStatusId, report.ReportTypeId, report.IsDeleted);
        }

        public virtual void SaveThirdPartyReport(IThirdPartyReport report)
        {
            if (report.ThirdPartyReportId == 0)
                InsertThirdPartyReport(report);
            else
                UpdateThirdPartyReport(report);
        }

        public virtual List<IThirdPartyReport> SelectThirdPartyReportsByQuoteId(int quoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectThirdPartyReportsByQuoteId(quoteId, showDeleted), BuildThirdPartyReport);
        }

        #endregion

        #region Underwriting Flags and Questions

        public virtual void InsertUnderwritingFlag(IUnderwritingFlag flag)
        {
            // Clearing details (IsCleared, ClearedBy, DateCleared) are written with every insert
            // and update, so an update sends back whatever the object holds for them.
            flag.UnderwritingFlagId = Layer.InsertUnderwritingFlag(flag.QuoteId, flag.FlagScopeId, flag.FlagListId, flag.FlagReference,
                flag.IsDeleted, flag.IsCleared, flag.ClearedBy, flag.DateCleared, flag.HardStop, flag.IsPrivate, flag.FlagDescription);
        }

        public virtual void UpdateUnderwritingFlag(IUnderwritingFlag flag)
        {
            Layer.UpdateUnderwritingFlag(flag.UnderwritingFlagId, flag.QuoteId, flag.FlagScopeId, flag.FlagListId, flag.FlagReference,
                flag.IsDeleted, flag.IsCleared, flag.ClearedBy, flag.DateCleared, flag.HardStop, flag.IsPrivate, flag.FlagDescription);
        }

        public virtual void SaveUnderwritingFlag(IUnderwritingFlag flag)
        {
            if (flag.UnderwritingFlagId == 0)
                InsertUnderwritingFlag(flag);
            else
                UpdateUnderwritingFlag(flag);
        }

        public virtual List<IUnderwritingFlag> SelectUnderwritingFlagsByQuoteId(int quoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectUnderwritingFlagsByQuoteId(quoteId, showDeleted), BuildUnderwritingFlag);
        }

        public virtual void InsertUnderwritingQuestion(IUnderwritingQuestion question)
        {
            // QuestionListId names which listed question is answered, and Answer and Comments hold
            // the response saved for this quote.
            question.UnderwritingQuestionId = Layer.InsertUnderwritingQuestion(question.QuoteId, question.QuestionListId, question.Answer,
                question.Comments, question.IsDeleted, question.IsProducer);
        }

        public virtual void UpdateUnderwritingQuestion(IUnderwritingQuestion question)
        {
            Layer.UpdateUnderwritingQuestion(question.UnderwritingQuestionId, question.QuoteId, question.QuestionListId, question.Answer,
                question.Comments, question.IsDeleted, question.IsProducer);
        }

        public virtual void SaveUnderwritingQuestion(IUnderwritingQuestion question)
        {
            if (question.UnderwritingQuestionId == 0)
                InsertUnderwritingQuestion(question);
            else
                UpdateUnderwritingQuestion(question);
        }

        public virtual List<IUnderwritingQuestion> SelectUnderwritingQuestionsByQuoteId(int quoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectUnderwritingQuestionsByQuoteId(quoteId, showDeleted), BuildUnderwritingQuestion);
        }

        #endregion

        #region Vehicles

        public virtual void InsertVehicle(IVehicle v)
        {
            // Fields are passed by position, with several booleans side by side, so a swapped pair
            // still compiles; InsertVehicle and UpdateVehicle must keep the same order.
            v.VehicleId = Layer.InsertVehicle(v.QuoteId, v.VehicleNumber, v.LookupTypeId, v.VIN, v.VINPattern, v.Year, v.Make, v.Model,
                v.BodyTypeId, v.PerformanceTypeId, v.PrimaryUseTypeId, v.LicensePlate, v.OneWayMiles, v.AnnualMileage, v.OdometerReading,
                v.DaysCommuting, v.Color, v.GaragingAddress, v.CommutingAddress, v.VerifiedHash, v.IsSalvaged, v.IsFlooded, v.IsDeleted, v.Uuid,
                v.LossDisposition, v.AssignedDriver, v.Cylinders, v.AntiTheftTypeId, v.CostNewAmount, v.ActualCashValue, v.StatedValue,
                v.RestraintTypeId, v.IsGrayMarket, v.AntiLockBrakes, v.IsStolen, v.IsSevereIssues, v.IsUsedByOthers, v.DaytimeRunningLights,
                v.HistoryScore, v.OwnershipTypeId, v.IsFourWheelDrive, v.LicensePlateState, v.BodyStyle, v.IsConvertible, v.PurchaseDate,
                v.HighRisk, v.PhysicalDamageSurcharge, v.IsISOOverride);
        }

        public virtual void UpdateVehicle(IVehicle v)
        {
            Layer.UpdateVehicle(v.VehicleId, v.QuoteId, v.VehicleNumber, v.LookupTypeId, v.VIN, v.VINPattern, v.Year, v.Make, v.Model,
                v.BodyTypeId, v.PerformanceTypeId, v.PrimaryUseTypeId, v.LicensePlate, v.OneWayMiles, v.AnnualMileage, v.OdometerReading,
                v.DaysCommuting, v.Color, v.GaragingAddress, v.CommutingAddress, v.VerifiedHash, v.IsSalvaged, v.IsFlooded, v.IsDeleted, v.Uuid,
                v.LossDisposition, v.AssignedDriver, v.Cylinders, v.AntiTheftTypeId, v.CostNewAmount, v.ActualCashValue, v.StatedValue,
                v.RestraintTypeId, v.IsGrayMarket, v.AntiLockBrakes, v.IsStolen, v.IsSevereIssues, v.IsUsedByOthers, v.DaytimeRunningLights,
                v.HistoryScore, v.OwnershipTypeId, v.IsFourWheelDrive, v.LicensePlateState, v.BodyStyle, v.IsConvertible, v.PurchaseDate,
                v.HighRisk, v.PhysicalDamageSurcharge, v.IsISOOverride);
        }

        /// <summary>
        /// Saves the vehicle, then its coverages, equipment, interests, metadata, symbols and existing
        /// damages under the vehicle's id.
        /// </summary>
        public virtual void SaveVehicle(IVehicle vehicle)
        {
            // The vehicle is saved first so VehicleId exists before it is copied onto the six
            // child collections below.
            if (vehicle.VehicleId == 0)
                InsertVehicle(vehicle);
            else
                UpdateVehicle(vehicle);

            // Coverages go through SaveVehicleCoverage so they are keyed by VehicleId, not
            // QuoteId.
            vehicle.Coverages?.ForEach(X =>
            {
                X.VehicleId = vehicle.VehicleId;
                SaveVehicleCoverage(X);
            });
            vehicle.CustomEquipment?.ForEach(X =>
            {
                X.VehicleId = vehicle.VehicleId;
                SaveCustomEquipment(X);
            });
            vehicle.AdditionalInterests?.ForEach(X =>
            {
                X.VehicleId = vehicle.VehicleId;
                SaveAdditionalInterest(X);
            });
            // Vehicle metadata uses ParentId like driver metadata but is stored through
            // SaveVehicleMetaData.
            vehicle.MetaData?.ForEach(X =>
            {
                X.ParentId = vehicle.VehicleId;
                SaveVehicleMetaData(X);
            });
            vehicle.Symbols?.ForEach(X =>
            {
                X.VehicleId = vehicle.VehicleId;
                SaveVehcleSymbol(X);
            });
            // Existing damages are saved last; each child collection here may be null and is then
            // skipped.
            vehicle.ExistingDamages?.ForEach(X =>
            {
                X.VehicleId = vehicle.VehicleId;
                SaveExistingDamage(X);
            });
        }

        /// <summary>
        /// Existing damages are not loaded: there is no select by vehicle.
        /// </summary>
        public virtual List<IVehicle> SelectVehiclesByQuoteId(int quoteId, bool showDeleted = false)
        {
            var vehicles = BuildList(Layer.SelectVehiclesByQuoteId(quoteId, showDeleted), BuildVehicle);
            // Each vehicle costs five further Layer calls, one per child list, and each list
            // defaults to empty when Layer gives no rows.
            vehicles?.ForEach(X =>
            {
                X.Coverages = SelectCoveragesByVehicleId(X.VehicleId, showDeleted) ?? new List<ICoverage>();
                X.CustomEquipment = SelectCustomEquipmentByVehicleId(X.VehicleId, showDeleted) ?? new List<ICustomEquipment>();
                X.AdditionalInterests = SelectAdditionalInterestsByVehicleId(X.VehicleId, showDeleted) ?? new List<IAdditionalInterest>();
                X.MetaData = SelectVehicleMetaDataByVehicleId(X.VehicleId, showDeleted) ?? new List<IMetaData>();
                X.Symbols = SelectVehicleSymbolsByVehicleId(X.VehicleId, showDeleted) ?? new List<IVehicleSymbol>();
            });
            return vehicles;
        }

        #endregion

        #region Violations

        public virtual void InsertViolation(IViolation violation)
        {
            // DriverId must already be set; SaveDriver stamps it before calling SaveViolation.
            violation.ViolationId = Layer.InsertViolation(violation.DriverId, violation.SourceId, violation.IncidentDate, violation.ConvictionDate,
                violation.DMVPoints, violation.SeverityId, violation.CausedBI, violation.FaultChallenged, violation.IsDeleted, violation.Uuid,
                violation.ViolationListId, violation.Code, violation.PercentAtFault, violation.CanChallenge);
        }

        public virtual void UpdateViolation(IViolation violation)
        {
            Layer.UpdateViolation(violation.ViolationId, violation.DriverId, violation.SourceId, violation.IncidentDate, violation.ConvictionDate,
                violation.DMVPoints, violation.SeverityId, violation.CausedBI, violation.FaultChallenged, violation.IsDeleted, violation.Uuid,
                violation.ViolationListId, violation.Code, violation.PercentAtFault, violation.CanChallenge);
        }

        public virtual void SaveViolation(IViolation violation)
        {
            if (violation.ViolationId == 0)
                InsertViolation(violation);
            else
                UpdateViolation(violation);
        }

        public virtual List<IViolation> SelectViolationsByDriverId(int driverId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectViolationsByDriverId(driverId, showDeleted), BuildViolation);
        }

        #endregion

        #region EFT Account and Prior Insurance

        public virtual void InsertEFTAccount(IBankAccount account)
        {
            // The account is tied to its quote by QuoteId, and the generated BankAccountId is
            // written back for later saves.
            account.BankAccountId = Layer.InsertEFTAccount(account.QuoteId, account.NameOnAccount, account.RoutingNumber, account.AccountNumber,
                account.Token, account.CCLastFourDigits, account.CCExpirationDate, account.CardType);
        }

        public virtual void UpdateEFTAccount(IBankAccount account)
        {
            Layer.UpdateEFTAccount(account.BankAccountId, account.QuoteId, account.NameOnAccount, account.RoutingNumber, account.AccountNumber,
                account.Token, account.CCLastFourDigits, account.CCExpirationDate, account.CardType);
        }

        public virtual void SaveEFTAccount(IBankAccount account)
        {
            if (account.BankAccountId == 0)
                InsertEFTAccount(account);
            else
                UpdateEFTAccount(account);
        }

        public virtual List<IBankAccount> SelectEFTAccountByQuoteId(int quoteId)
        {
            // Returns every account row for the quote as a list, or null when there are none.
            return BuildList(Layer.SelectEFTAccountByQuoteId(quoteId), BuildEFTAccount);
        }

        public virtual void InsertPriorInsurance(IPriorInsurance prior)
        {
            prior.PriorInsuranceId = Layer.InsertPriorInsurance(prior.QuoteId, prior.IsDeleted, prior.CarrierName, prior.LapseDays,
                prior.ExpirationDate, prior.BiLimit, prior.PdLimit);
        }

        public virtual void UpdatePriorInsurance(IPriorInsurance prior)
        {
            Layer.UpdatePriorInsurance(prior.PriorInsuranceId, prior.QuoteId, prior.IsDeleted, prior.CarrierName, prior.LapseDays,
                prior.ExpirationDate, prior.BiLimit, prior.PdLimit);
        }

        public virtual void SavePriorInsurance(IPriorInsurance prior)
        {
            if (prior.PriorInsuranceId == 0)
                InsertPriorInsurance(prior);
            else
                UpdatePriorInsurance(prior);
        }

        public virtual IPriorInsurance SelectPriorInsuranceByQuoteId(int quoteId, bool showDeleted = false)
        {
            // Only the first prior insurance row is returned; showDeleted is forwarded so a
            // deleted record can come back when asked for.
            return BuildFirst(Layer.SelectPriorInsuranceByQuoteId(quoteId, showDeleted), BuildPriorInsurance);
        }

        #endregion

        #region Meta Data

        public virtual void InsertPolicyMetaData(IMetaData metaData)
        {
            // ParentId holds the owning record's id, and SelectPolicyMetaDataByQuoteId reads these
            // rows back by quote id.
            metaData.MetaDataId = Layer.InsertPolicyMetaData(metaData.ParentId, metaData.DataName, metaData.DataValue, metaData.IsDeleted);
        }

        public virtual void UpdatePolicyMetaData(IMetaData metaData)
        {
            Layer.UpdatePolicyMetaData(metaData.MetaDataId, metaData.ParentId, metaData.DataName, metaData.DataValue, metaData.IsDeleted);
        }

        public virtual void SavePolicyMetaData(IMetaData metaData)
        {
            if (metaData.MetaDataId == 0)
                InsertPolicyMetaData(metaData);
            else
                UpdatePolicyMetaData(metaData);
        }

        public virtual List<IMetaData> SelectPolicyMetaDataByQuoteId(int quoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectPolicyMetaDataByQuoteId(quoteId, showDeleted), BuildPolicyMetaData);
        }

        public virtual void InsertDriverMetaData(IMetaData metaData)
        {
            // ParentId holds the driver's id here; SaveDriver sets it before calling
            // SaveDriverMetaData.
            metaData.MetaDataId = Layer.InsertDriverMetaData(metaData.ParentId, metaData.DataName, metaData.DataValue, metaData.IsDeleted);
        }

        public virtual void UpdateDriverMetaData(IMetaData metaData)
        {
            Layer.UpdateDriverMetaData(metaData.MetaDataId, metaData.ParentId, metaData.DataName, metaData.DataValue, metaData.IsDeleted);
        }

        public virtual void SaveDriverMetaData(IMetaData metaData)
        {
            if (metaData.MetaDataId == 0)
                InsertDriverMetaData(metaData);
            else
                UpdateDriverMetaData(metaData);
        }

        public virtual List<IMetaData> SelectDriverMetaDataByDriverId(int driverId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectDriverMetaDataByDriverId(driverId, showDeleted), BuildDriverMetaData);
        }

        public virtual void InsertVehicleMetaData(IMetaData metaData)
        {
            // ParentId holds the vehicle's id here; SaveVehicle sets it before calling
            // SaveVehicleMetaData.
            metaData.MetaDataId = Layer.InsertVehicleMetaData(metaData.ParentId, metaData.DataName, metaData.DataValue, metaData.IsDeleted);
        }

        public virtual void UpdateVehicleMetaData(IMetaData metaData)
        {
            Layer.UpdateVehicleMetaData(metaData.MetaDataId, metaData.ParentId, metaData.DataName, metaData.DataValue, metaData.IsDeleted);
        }

        public virtual void SaveVehicleMetaData(IMetaData metaData)
        {
            if (metaData.MetaDataId == 0)
                InsertVehicleMetaData(metaData);
            else
                UpdateVehicleMetaData(metaData);
        }

        public virtual List<IMetaData> SelectVehicleMetaDataByVehicleId(int vehicleId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectVehicleMetaDataByVehicleId(vehicleId, showDeleted), BuildVehicleMetaData);
        }

        #endregion

        #region Documents and Attachments

        public virtual int InsertPolicyDocuments(IDocument document)
        {
            document.DocumentId = Layer.InsertPolicyDocuments(document.QuoteId, document.Name, document.CreatedDate, document.PrintStatus,
                document.Language, document.IsViewed, document.IsElectronicDocumentDisplay, document.BusinessPurpose, document.IsDeleted);
            // Returns the new id as well as storing it on the document, so callers can use either.
            return document.DocumentId;
        }

        public virtual void UpdatePolicyDocuments(IDocument document)
        {
            Layer.UpdatePolicyDocuments(document.DocumentId, document.QuoteId, document.Name, document.CreatedDate, document.PrintStatus,
                document.Language, document.IsViewed, document.IsElectronicDocumentDisplay, document.BusinessPurpose, document.IsDeleted);
        }

        public virtual void SavePolicyDocuments(IDocument document)
        {
            if (document.DocumentId == 0)
                InsertPolicyDocuments(document);
            else
                UpdatePolicyDocuments(document);
        }

        public virtual List<IDocument> SelectDocumentsByPolicyId(int PolicyId, bool showDeleted = false)
        {
            // Reads by the PolicyId argument, while documents are inserted with QuoteId; the value
            // given is forwarded to Layer unchanged.
            return BuildList(Layer.SelectDocumentsByPolicyId(PolicyId, showDeleted), BuildDocuments);
        }

        public virtual int InsertPolicyAttachments(IAttachment attachment)
        {
            attachment.AttachmentId = Layer.InsertPolicyAttachments(attachment.QuoteId, attachment.FileName, attachment.FileSize, attachment.Url,
                attachment.IsDeleted);
            // Returns the new id as well as storing it on the attachment.
            return attachment.AttachmentId;
        }

        public virtual void UpdatePolicyAttachments(IAttachment attachment)
        {
            Layer.UpdatePolicyAttachments(attachment.AttachmentId, attachment.QuoteId, attachment.FileName, attachment.FileSize, attachment.Url,
                attachment.IsDeleted);
        }

        public virtual void SavePolicyAttachments(IAttachment attachment)
        {
            if (attachment.AttachmentId == 0)
                InsertPolicyAttachments(attachment);
            else
                UpdatePolicyAttachments(attachment);
        }

        public virtual List<IAttachment> SelectPolicyAttachmentsByQuoteId(int QuoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectPolicyAttachmentsByQuoteId(QuoteId, showDeleted), BuildAttachments);
        }

        #endregion

        #region Validations

        public virtual void InsertValidation(IValidation validation)
        {
            // Approval details are written with every insert and update, so an update sends back
            // whatever the object holds for them.
            validation.ValidationId = Layer.InsertValidation(validation.QuoteId, validation.Scope, validation.SubjectId, validation.IsApproved,
                validation.DateApproved, validation.ApprovedBy, validation.RuleName, validation.ErrorMessage, validation.IsDeleted);
        }

        public virtual void UpdateValidation(IValidation validation)
        {
            Layer.UpdateValidation(validation.ValidationId, validation.QuoteId, validation.Scope, validation.SubjectId, validation.IsApproved,
                validation.DateApproved, validation.ApprovedBy, validation.RuleName, validation.ErrorMessage, validation.IsDeleted);
        }

        public virtual void SaveValidation(IValidation validation)
        {
            if (validation.ValidationId == 0)
                InsertValidation(validation);
            else
                UpdateValidation(validation);
        }

        public virtual List<IValidation> SelectValidationsByQuoteId(int quoteId, bool showDeleted = false)
        {
            return BuildList(Layer.SelectValidationsByQuoteId(quoteId, showDeleted), BuildValidation);
        }

        #endregion

        #region Existing Damages

        public virtual int InsertExistingDamages(IExistingDamage damage)
        {
            // Calls Layer.InsertExistingDamage; the id is written back onto the damage and also
            // returned.
            damage.ExistingDamageId = Layer.InsertExistingDamage(damage.VehicleId, damage.DamageEstimate, damage.DamageDescription, damage.IsDeleted);
            return damage.ExistingDamageId;
        }

        public virtual void UpdateExistingDamage(IExistingDamage damage)
        {
            Layer.UpdateExistingDamage(damage.ExistingDamageId, damage.VehicleId, damage.DamageEstimate, damage.DamageDescription, damage.IsDeleted);
        }

        public virtual void SaveExistingDamage(IExistingDamage damage)
        {
            // Reached from SaveVehicle, which sets VehicleId before this call.
            if (damage.ExistingDamageId == 0)
                InsertExistingDamages(damage);
            else
                UpdateExistingDamage(damage);
        }

        public virtual List<IExistingDamage> SelectExistingDamageByExistingDamageId(int ExistingDamageId)
        {
            // Selects by the damage's own id yet returns a list, or null when no row matches.
            return BuildList(Layer.SelectExistingDamageByExistingDamageId(ExistingDamageId), BuildExistingDamage);
        }

        #endregion

        #region Additional Drivers

        public virtual int InsertAdditionalDriver(IAdditionalDriver additionalDriver)
        {
            // Only quote id, first and last name, Action, Match, IsDeleted and DateOfBirth are
            // passed; the other person fields on the entity are not written by this call.
            additionalDriver.AdditionalDriverId = Layer.InsertAdditionalDriver(additionalDriver.QuoteId, additionalDriver.FirstName,
                additionalDriver.LastName, additionalDriver.Action, additionalDriver.Match, additionalDriver.IsDeleted, additionalDriver.DateOfBirth);
            return additionalDriver.AdditionalDriverId;
        }

        /// <summary>
        /// Saves the possible additional driver, then its licence and violations under its id.
        /// </summary>
        public virtual void SaveAdditionalDriver(IAdditionalDriver additionalDriver)
        {
            // Saved first so AdditionalDriverId is set before it is copied onto the licence and
            // violations.
            if (additionalDriver.AdditionalDriverId == 0)
                InsertAdditionalDriver(additionalDriver);
            else
                UpdateAdditionalDriver(additionalDriver);

            if (additionalDriver.LicenseInfo != null)
            {
                // The licence's DriverId is set to the AdditionalDriverId and saved through the
                // same SaveLicense as regular drivers, so that field holds this id.
                additionalDriver.LicenseInfo.DriverId = additionalDriver.AdditionalDriverId;
                SaveLicense(additionalDriver.LicenseInfo);
            }
            additionalDriver.Violations?.ForEach(X =>
            {
                X.DriverId = additionalDriver.AdditionalDriverId;
                // Violations go through SaveAdditionalDriverViolation rather than SaveViolation,
                // after DriverId is set to the additional driver's id.
                SaveAdditionalDriverViolation(X);
            });
        }

        #endregion
    }
}
