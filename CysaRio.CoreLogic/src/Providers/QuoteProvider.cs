/*
 * Turns each operation on a quote and its records into one stored-procedure call. NewSproc builds
 * the command, AddParameter attaches the arguments with explicit SqlDbTypes, and the command then
 * goes to ExecuteScalar<int> for inserts, ExecuteNonQuery for updates or FillTable for reads. Each
 * record kind has an Insert, an Update that takes the same fields plus the record's id, and a
 * DataTable read. Parents must be written first, because children take their ids: quote, vehicle,
 * then its coverages, equipment, symbols and damages; quote, driver, then licence, occupations and
 * violations; quote, plan, installment, fee. No method removes a row; deletion is carried by an
 * isDeleted flag.
 */
using System;
using System.Data;
using CysaRio.Framework.Providers;

namespace CysaRio.CoreLogic.Providers
{
    /// <summary>
    /// Data access for quotes and their graph. Every call runs a Portal stored procedure on the
    /// connection string given to the constructor; inserts return the new id. Dates go as DateTime2
    /// (or DateTimeOffset), because unset dates are DateTime.MinValue. Transactions come from the
    /// base helper: between BeginTransaction and Commit/Rollback every call shares one transaction.
    /// </summary>
    public class QuoteProvider : SimpleAccess, IQuoteDataProvder
    {
        /// <summary>
        /// Only stores the string in the inherited ConnectionString property. Nothing here opens a
        /// connection or checks the value, so a wrong string is not caught at construction. Every
        /// method below builds its command after this, so the property is set before any of them
        /// can run.
        /// </summary>
        public QuoteProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// First write for a new quote. Its result is what InsertVehicle, InsertDriver,
        /// InsertPaymentPlan and the other quote-level inserts take as quoteId, so they cannot run
        /// before it. Its argument list matches UpdateQuote's after that method's leading quoteId.
        /// Adding a quote column therefore means changing both signatures, both parameter blocks
        /// and both procedures.
        /// </summary>
        public int InsertQuote(int quoteTypeId, string binderNumber, int quoteStatusId, int workflowId, int programId, int programVersionId, int term,
            DateTimeOffset effectiveDate, string inputBy, int documentOptionId, int garagingAddress, int mailingAddress, bool isMotorClub,
            string remoteAddress, int paymentLogId, int agencyId, string requestId, bool optIn, DateTimeOffset? dateSubmitted, int agentId,
            string producerCode, string policyNumber, int policyId, int policyStatusId, int renewalNumber, DateTimeOffset transactionEffectiveDate,
            string transactionReason, bool isRated, string agencyCode, string agencyOfficeCode, int diamondPolicyImageNumber, int diamondVersionId,
            bool permissiveUse)
        {
            // The two-part name fixes the procedure to the Portal schema, so the lookup does not
            // depend on the default schema of the login behind the connection string. Every method
            // here names its procedure the same way.
            using (var cmd = NewSproc("Portal.InsertQuote"))
            {
                AddParameter(cmd, "@QuoteTypeId", SqlDbType.Int, quoteTypeId);
                AddParameter(cmd, "@BinderNumber", SqlDbType.VarChar, binderNumber);
                AddParameter(cmd, "@QuoteStatusId", SqlDbType.Int, quoteStatusId);
                AddParameter(cmd, "@WorkflowId", SqlDbType.Int, workflowId);
                AddParameter(cmd, "@ProgramId", SqlDbType.Int, programId);
                AddParameter(cmd, "@ProgramVersionId", SqlDbType.Int, programVersionId);
                AddParameter(cmd, "@Term", SqlDbType.Int, term);
                // DateTimeOffset keeps the caller's offset with the instant, unlike the DateTime2
                // dates elsewhere in this class, which carry none. For example, 09:00 at -05:00
                // and 14:00 at +00:00 are the same instant, but each is stored with its own
                // offset.
                AddParameter(cmd, "@EffectiveDate", SqlDbType.DateTimeOffset, effectiveDate);
                AddParameter(cmd, "@InputBy", SqlDbType.VarChar, inputBy);
                AddParameter(cmd, "@DocumentOptionId", SqlDbType.Int, documentOptionId);
                // Both addresses are ints, not address text. Nothing here checks them against
                // locations written by InsertLocation.
                AddParameter(cmd, "@GaragingAddress", SqlDbType.Int, garagingAddress);
                AddParameter(cmd, "@MailingAddress", SqlDbType.Int, mailingAddress);
                // isMotorClub, optIn, isRated and permissiveUse are scattered through the list
                // between strings and ints, so each must be matched to its position with care when
                // calling.
                AddParameter(cmd, "@IsMotorClub", SqlDbType.Bit, isMotorClub);
                AddParameter(cmd, "@RemoteAddress", SqlDbType.VarChar, remoteAddress);
                AddParameter(cmd, "@PaymentLogId", SqlDbType.Int, paymentLogId);
                AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                // The same string is the key of SelectQuoteByRequestId, so the value written here
                // is what a later lookup by request has to pass.
                AddParameter(cmd, "@RequestId", SqlDbType.VarChar, requestId);
                AddParameter(cmd, "@OptIn", SqlDbType.Bit, optIn);
                // The only nullable date among the quote's arguments: dateSubmitted can go out
                // with no value, while effectiveDate and transactionEffectiveDate always carry
                // one.
                AddParameter(cmd, "@DateSubmitted", SqlDbType.DateTimeOffset, dateSubmitted);
                AddParameter(cmd, "@AgentId", SqlDbType.Int, agentId);
                AddParameter(cmd, "@ProducerCode", SqlDbType.VarChar, producerCode);
                AddParameter(cmd, "@PolicyNumber", SqlDbType.VarChar, policyNumber);
                AddParameter(cmd, "@PolicyId", SqlDbType.Int, policyId);
                AddParameter(cmd, "@PolicyStatusId", SqlDbType.Int, policyStatusId);
                AddParameter(cmd, "@RenewalNumber", SqlDbType.Int, renewalNumber);
                // A non-nullable DateTimeOffset like effectiveDate, so both effective dates are
                // always sent together with their offsets.
                AddParameter(cmd, "@TransactionEffectiveDate", SqlDbType.DateTimeOffset, transactionEffectiveDate);
                AddParameter(cmd, "@TransactionReason", SqlDbType.VarChar, transactionReason);
                AddParameter(cmd, "@IsRated", SqlDbType.Bit, isRated);
                AddParameter(cmd, "@AgencyCode", SqlDbType.VarChar, agencyCode);
                AddParameter(cmd, "@AgencyOfficeCode", SqlDbType.VarChar, agencyOfficeCode);
                AddParameter(cmd, "@DiamondPolicyImageNumber", SqlDbType.Int, diamondPolicyImageNumber);
                AddParameter(cmd, "@DiamondVersionId", SqlDbType.Int, diamondVersionId);
                AddParameter(cmd, "@PermissiveUse", SqlDbType.Bit, permissiveUse);
                // The return expression is evaluated before the using block disposes the command,
                // so the scalar is read while the command is still alive. Every insert and read
                // below relies on the same ordering.
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// Rewrites one quote, chosen by quoteId, with every field at once. No argument is
        /// optional, so a caller changing only the status still passes all 34 values.
        /// </summary>
        public void UpdateQuote(int quoteId, int quoteTypeId, string binderNumber, int quoteStatusId, int workflowId, int programId,
            int programVersionId, int term, DateTimeOffset effectiveDate, string inputBy, int documentOptionId, int garagingAddress,
            int mailingAddress, bool isMotorClub, string remoteAddress, int paymentLogId, int agencyId, string requestId, bool optIn,
            DateTimeOffset? dateSubmitted, int agentId, string producerCode, string policyNumber, int policyId, int policyStatusId, int renewalNumber,
            DateTimeOffset transactionEffectiveDate, string transactionReason, bool isRated, string agencyCode, string agencyOfficeCode,
            int diamondPolicyImageNumber, int diamondVersionId, bool permissiveUse)
        {
            using (var cmd = NewSproc("Portal.UpdateQuote"))
            {
                // quoteId and quoteTypeId are adjacent ints, so a call with the two swapped still
                // compiles and aims the update at the quote whose id equals the type value.
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@QuoteTypeId", SqlDbType.Int, quoteTypeId);
                AddParameter(cmd, "@BinderNumber", SqlDbType.VarChar, binderNumber);
                AddParameter(cmd, "@QuoteStatusId", SqlDbType.Int, quoteStatusId);
                AddParameter(cmd, "@WorkflowId", SqlDbType.Int, workflowId);
                AddParameter(cmd, "@ProgramId", SqlDbType.Int, programId);
                AddParameter(cmd, "@ProgramVersionId", SqlDbType.Int, programVersionId);
                AddParameter(cmd, "@Term", SqlDbType.Int, term);
                AddParameter(cmd, "@EffectiveDate", SqlDbType.DateTimeOffset, effectiveDate);
                AddParameter(cmd, "@InputBy", SqlDbType.VarChar, inputBy);
                AddParameter(cmd, "@DocumentOptionId", SqlDbType.Int, documentOptionId);
                AddParameter(cmd, "@GaragingAddress", SqlDbType.Int, garagingAddress);
                AddParameter(cmd, "@MailingAddress", SqlDbType.Int, mailingAddress);
                AddParameter(cmd, "@IsMotorClub", SqlDbType.Bit, isMotorClub);
                AddParameter(cmd, "@RemoteAddress", SqlDbType.VarChar, remoteAddress);
                AddParameter(cmd, "@PaymentLogId", SqlDbType.Int, paymentLogId);
                AddParameter(cmd, "@AgencyId", SqlDbType.Int, agencyId);
                AddParameter(cmd, "@RequestId", SqlDbType.VarChar, requestId);
                AddParameter(cmd, "@OptIn", SqlDbType.Bit, optIn);
                AddParameter(cmd, "@DateSubmitted", SqlDbType.DateTimeOffset, dateSubmitted);
                AddParameter(cmd, "@AgentId", SqlDbType.Int, agentId);
                AddParameter(cmd, "@ProducerCode", SqlDbType.VarChar, producerCode);
                AddParameter(cmd, "@PolicyNumber", SqlDbType.VarChar, policyNumber);
                AddParameter(cmd, "@PolicyId", SqlDbType.Int, policyId);
                AddParameter(cmd, "@PolicyStatusId", SqlDbType.Int, policyStatusId);
                AddParameter(cmd, "@RenewalNumber", SqlDbType.Int, renewalNumber);
                AddParameter(cmd, "@TransactionEffectiveDate", SqlDbType.DateTimeOffset, transactionEffectiveDate);
                AddParameter(cmd, "@TransactionReason", SqlDbType.VarChar, transactionReason);
                AddParameter(cmd, "@IsRated", SqlDbType.Bit, isRated);
                AddParameter(cmd, "@AgencyCode", SqlDbType.VarChar, agencyCode);
                AddParameter(cmd, "@AgencyOfficeCode", SqlDbType.VarChar, agencyOfficeCode);
                AddParameter(cmd, "@DiamondPolicyImageNumber", SqlDbType.Int, diamondPolicyImageNumber);
                AddParameter(cmd, "@DiamondVersionId", SqlDbType.Int, diamondVersionId);
                AddParameter(cmd, "@PermissiveUse", SqlDbType.Bit, permissiveUse);
                // Nothing is returned, so this method does not tell the caller when a quoteId
                // matches no quote. All the other updates below are void in the same way.
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Returns a DataTable rather than a quote object. The caller reads columns by name, so
        /// renaming a column in the procedure breaks that caller, not this method.
        /// </summary>
        public DataTable SelectQuoteById(int quoteId)
        {
            using (var cmd = NewSproc("Portal.SelectQuoteById"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// The request id is sent even when null or empty, unlike Search, which leaves out empty
        /// names and codes.
        /// </summary>
        public DataTable SelectQuoteByRequestId(string requestId)
        {
            using (var cmd = NewSproc("Portal.SelectQuoteByRequestId"))
            {
                AddParameter(cmd, "@RequestId", SqlDbType.VarChar, requestId);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Each filter is sent only when set (an id or day count above 0, a non-empty name or code, a
        /// start date after DateTime.MinValue, IsEndorsement true); the others take the procedure's default.
        /// </summary>
        public DataTable Search(int quoteId, string insuredFirstName, string insuredLastName, DateTime quoteStarted, string producerCode,
            bool isEndorsement, int fromDate)
        {
            using (var cmd = NewSproc("Portal.Search"))
            {
                // Search(0, "", "", DateTime.MinValue, null, false, 0) adds no parameter at all,
                // so the procedure runs with its defaults only. A negative quoteId is dropped just
                // as 0 is.
                if (quoteId > 0)
                    AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                if (!string.IsNullOrEmpty(insuredFirstName))
                    AddParameter(cmd, "@InsuredFirstName", SqlDbType.VarChar, insuredFirstName);
                if (!string.IsNullOrEmpty(insuredLastName))
                    AddParameter(cmd, "@InsuredLastName", SqlDbType.VarChar, insuredLastName);
                // A default(DateTime) argument equals DateTime.MinValue and is left out. Any later
                // value, even one tick after it, is sent as DateTime2.
                if (quoteStarted > DateTime.MinValue)
                    AddParameter(cmd, "@QuoteStarted", SqlDbType.DateTime2, quoteStarted);
                if (!string.IsNullOrEmpty(producerCode))
                    AddParameter(cmd, "@ProducerCode", SqlDbType.VarChar, producerCode);
                // When this parameter is sent its value is always true, so this method can ask for
                // endorsements but can never send an explicit false.
                if (isEndorsement)
                    AddParameter(cmd, "@IsEndorsement", SqlDbType.Bit, isEndorsement);
                // For Search(0, null, null, DateTime.MinValue, "P1", false, 30), only
                // @ProducerCode and @FromDate are added, the latter as the int 30.
                if (fromDate > 0)
                    AddParameter(cmd, "@FromDate", SqlDbType.Int, fromDate);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// An additional interest hangs off a vehicle, so the vehicle id that InsertVehicle returns
        /// must exist before this call. listId and interestTypeId are passed through as given, with
        /// no lookup here.
        /// </summary>
        public int InsertAdditionalInterest(int vehicleId, int listId, string name, string address1, string address2, string city, string county,
            string state, string postalCode, string zipFour, int interestTypeId, bool isDeleted, string uuid)
        {
            using (var cmd = NewSproc("Portal.InsertAdditionalInterest"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ListId", SqlDbType.Int, listId);
                AddParameter(cmd, "@Name", SqlDbType.VarChar, name);
                AddParameter(cmd, "@Address1", SqlDbType.VarChar, address1);
                AddParameter(cmd, "@Address2", SqlDbType.VarChar, address2);
                AddParameter(cmd, "@City", SqlDbType.VarChar, city);
                AddParameter(cmd, "@County", SqlDbType.VarChar, county);
                AddParameter(cmd, "@State", SqlDbType.VarChar, state);
                AddParameter(cmd, "@PostalCode", SqlDbType.VarChar, postalCode);
                AddParameter(cmd, "@ZipFour", SqlDbType.VarChar, zipFour);
                AddParameter(cmd, "@InterestTypeId", SqlDbType.Int, interestTypeId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                // uuid goes out as VarChar, so a Guid must be turned into text by the caller.
                // Every Uuid argument in this class is sent the same way.
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// The whole address goes out again on every update, so even flagging an interest deleted
        /// needs name, address and type values. vehicleId is sent again as well, right after the
        /// interest's own id.
        /// </summary>
        public void UpdateAdditionalInterest(int additionalInterestId, int vehicleId, int listId, string name, string address1, string address2,
            string city, string county, string state, string postalCode, string zipFour, int interestTypeId, bool isDeleted, string uuid)
        {
            using (var cmd = NewSproc("Portal.UpdateAdditionalInterest"))
            {
                AddParameter(cmd, "@AdditionalInterestId", SqlDbType.Int, additionalInterestId);
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ListId", SqlDbType.Int, listId);
                AddParameter(cmd, "@Name", SqlDbType.VarChar, name);
                AddParameter(cmd, "@Address1", SqlDbType.VarChar, address1);
                AddParameter(cmd, "@Address2", SqlDbType.VarChar, address2);
                AddParameter(cmd, "@City", SqlDbType.VarChar, city);
                AddParameter(cmd, "@County", SqlDbType.VarChar, county);
                AddParameter(cmd, "@State", SqlDbType.VarChar, state);
                AddParameter(cmd, "@PostalCode", SqlDbType.VarChar, postalCode);
                AddParameter(cmd, "@ZipFour", SqlDbType.VarChar, zipFour);
                AddParameter(cmd, "@InterestTypeId", SqlDbType.Int, interestTypeId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                ExecuteNonQuery(cmd);
            }
        }

        public DataTable SelectAdditionalInterestsByVehicleId(int vehicleId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectAdditionalInterestsByVehicleId"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// A claim hangs off the quote, not off a driver or vehicle. The vehicle is described by
        /// make, model and VIN text and the people by policyHolderNumber and operatorNumber, so no
        /// vehicle or driver row is needed first. Its result is the claimId that InsertClaimant and
        /// InsertClaimPayment take.
        /// </summary>
        public int InsertClaim(int quoteId, string uuid, string carrierId, string claimAssociation, int claimSequenceNumber, string claimNumber,
            string clueFileNumber, string atFaultIndicator, bool driverChallengeable, bool faultChallengeable, bool chargeable, DateTime lossDate,
            bool isSubject, bool violationAssigned, int sourceId, string vehicleMake, string vehicleModel, string vehicleVIN, int policyHolderNumber,
            int operatorNumber, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertClaim"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@CarrierId", SqlDbType.VarChar, carrierId);
                AddParameter(cmd, "@ClaimAssociation", SqlDbType.VarChar, claimAssociation);
                AddParameter(cmd, "@ClaimSequenceNumber", SqlDbType.Int, claimSequenceNumber);
                AddParameter(cmd, "@ClaimNumber", SqlDbType.VarChar, claimNumber);
                AddParameter(cmd, "@CLUEFileNumber", SqlDbType.VarChar, clueFileNumber);
                // atFaultIndicator is text, while the challenge and charge flags beside it are
                // bits. The indicator is passed through as given, with no mapping to a flag here.
                AddParameter(cmd, "@AtFaultIndicator", SqlDbType.VarChar, atFaultIndicator);
                AddParameter(cmd, "@DriverChallengeable", SqlDbType.Bit, driverChallengeable);
                AddParameter(cmd, "@FaultChallengeable", SqlDbType.Bit, faultChallengeable);
                AddParameter(cmd, "@Chargeable", SqlDbType.Bit, chargeable);
                // lossDate is a plain DateTime, so an unset value arrives as DateTime.MinValue,
                // year 1. DateTime2 can hold that; the older SQL Server datetime type starts in
                // 1753 and would reject it.
                AddParameter(cmd, "@LossDate", SqlDbType.DateTime2, lossDate);
                AddParameter(cmd, "@IsSubject", SqlDbType.Bit, isSubject);
                AddParameter(cmd, "@ViolationAssigned", SqlDbType.Bit, violationAssigned);
                AddParameter(cmd, "@SourceId", SqlDbType.Int, sourceId);
                AddParameter(cmd, "@VehicleMake", SqlDbType.VarChar, vehicleMake);
                AddParameter(cmd, "@VehicleModel", SqlDbType.VarChar, vehicleModel);
                AddParameter(cmd, "@VehicleVIN", SqlDbType.VarChar, vehicleVIN);
                AddParameter(cmd, "@PolicyHolderNumber", SqlDbType.Int, policyHolderNumber);
                AddParameter(cmd, "@OperatorNumber", SqlDbType.Int, operatorNumber);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// Sends every claim field again. Claimants and payments have their own updates, and no
        /// argument here addresses them, so flagging a claim deleted through this call names none
        /// of its children.
        /// </summary>
        public void UpdateClaim(int claimId, int quoteId, string uuid, string carrierId, string claimAssociation, int claimSequenceNumber,
            string claimNumber, string clueFileNumber, string atFaultIndicator, bool driverChallengeable, bool faultChallengeable, bool chargeable,
            DateTime lossDate, bool isSubject, bool violationAssigned, int sourceId, string vehicleMake, string vehicleModel, string vehicleVIN,
            int policyHolderNumber, int operatorNumber, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateClaim"))
            {
                AddParameter(cmd, "@ClaimId", SqlDbType.Int, claimId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@CarrierId", SqlDbType.VarChar, carrierId);
                AddParameter(cmd, "@ClaimAssociation", SqlDbType.VarChar, claimAssociation);
                AddParameter(cmd, "@ClaimSequenceNumber", SqlDbType.Int, claimSequenceNumber);
                AddParameter(cmd, "@ClaimNumber", SqlDbType.VarChar, claimNumber);
                AddParameter(cmd, "@CLUEFileNumber", SqlDbType.VarChar, clueFileNumber);
                AddParameter(cmd, "@AtFaultIndicator", SqlDbType.VarChar, atFaultIndicator);
                AddParameter(cmd, "@DriverChallengeable", SqlDbType.Bit, driverChallengeable);
                AddParameter(cmd, "@FaultChallengeable", SqlDbType.Bit, faultChallengeable);
                AddParameter(cmd, "@Chargeable", SqlDbType.Bit, chargeable);
                AddParameter(cmd, "@LossDate", SqlDbType.DateTime2, lossDate);
                AddParameter(cmd, "@IsSubject", SqlDbType.Bit, isSubject);
                AddParameter(cmd, "@ViolationAssigned", SqlDbType.Bit, violationAssigned);
                AddParameter(cmd, "@SourceId", SqlDbType.Int, sourceId);
                AddParameter(cmd, "@VehicleMake", SqlDbType.VarChar, vehicleMake);
                AddParameter(cmd, "@VehicleModel", SqlDbType.VarChar, vehicleModel);
                AddParameter(cmd, "@VehicleVIN", SqlDbType.VarChar, vehicleVIN);
                AddParameter(cmd, "@PolicyHolderNumber", SqlDbType.Int, policyHolderNumber);
                AddParameter(cmd, "@OperatorNumber", SqlDbType.Int, operatorNumber);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Entry point of the claim branch: each row's claim id is what SelectClaimantsByClaimId
        /// and SelectClaimPaymentsByClaimId take. For example, a quote with 3 claims costs 1 call
        /// here plus 6 more for claimants and payments.
        /// </summary>
        public DataTable SelectClaimsByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectClaimsByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// The procedure stores the claim id in the column CliamId, which BuildClaimant reads.
        /// </summary>
        public int InsertClaimant(int claimId, string uuid, int driverNumber, string driverAction, string licenseNumber, string licenseState,
            string title, string firstName, string middleName, string lastName, string suffix, DateTime dateOfBirth, string gender, string taxId,
            bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertClaimant"))
            {
                AddParameter(cmd, "@ClaimId", SqlDbType.Int, claimId);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                // driverNumber is a plain int, not the DriverId that InsertDriver returns, so
                // nothing here links a claimant to a driver row.
                AddParameter(cmd, "@DriverNumber", SqlDbType.Int, driverNumber);
                AddParameter(cmd, "@DriverAction", SqlDbType.VarChar, driverAction);
                AddParameter(cmd, "@LicenseNumber", SqlDbType.VarChar, licenseNumber);
                AddParameter(cmd, "@LicenseState", SqlDbType.VarChar, licenseState);
                AddParameter(cmd, "@Title", SqlDbType.VarChar, title);
                AddParameter(cmd, "@FirstName", SqlDbType.VarChar, firstName);
                AddParameter(cmd, "@MiddleName", SqlDbType.VarChar, middleName);
                AddParameter(cmd, "@LastName", SqlDbType.VarChar, lastName);
                AddParameter(cmd, "@Suffix", SqlDbType.VarChar, suffix);
                // dateOfBirth cannot be null, so a claimant with no known birth date still has to
                // send a date; default(DateTime) fits DateTime2.
                AddParameter(cmd, "@DateOfBirth", SqlDbType.DateTime2, dateOfBirth);
                AddParameter(cmd, "@Gender", SqlDbType.VarChar, gender);
                // taxId goes out as VarChar exactly as given, with or without separators; nothing
                // here formats or checks it.
                AddParameter(cmd, "@TaxId", SqlDbType.VarChar, taxId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// Takes the same fields as InsertClaimant, with claimantId in front. claimantId and
        /// claimId are adjacent ints, so passing them swapped compiles and targets another
        /// claimant.
        /// </summary>
        public void UpdateClaimant(int claimantId, int claimId, string uuid, int driverNumber, string driverAction, string licenseNumber,
            string licenseState, string title, string firstName, string middleName, string lastName, string suffix, DateTime dateOfBirth,
            string gender, string taxId, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateClaimant"))
            {
                AddParameter(cmd, "@ClaimantId", SqlDbType.Int, claimantId);
                AddParameter(cmd, "@ClaimId", SqlDbType.Int, claimId);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@DriverNumber", SqlDbType.Int, driverNumber);
                AddParameter(cmd, "@DriverAction", SqlDbType.VarChar, driverAction);
                AddParameter(cmd, "@LicenseNumber", SqlDbType.VarChar, licenseNumber);
                AddParameter(cmd, "@LicenseState", SqlDbType.VarChar, licenseState);
                AddParameter(cmd, "@Title", SqlDbType.VarChar, title);
                AddParameter(cmd, "@FirstName", SqlDbType.VarChar, firstName);
                AddParameter(cmd, "@MiddleName", SqlDbType.VarChar, middleName);
                AddParameter(cmd, "@LastName", SqlDbType.VarChar, lastName);
                AddParameter(cmd, "@Suffix", SqlDbType.VarChar, suffix);
                AddParameter(cmd, "@DateOfBirth", SqlDbType.DateTime2, dateOfBirth);
                AddParameter(cmd, "@Gender", SqlDbType.VarChar, gender);
                AddParameter(cmd, "@TaxId", SqlDbType.VarChar, taxId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Takes a single claim id, so claimants are reached through SelectClaimsByQuoteId first.
        /// The deleted flag is always sent.
        /// </summary>
        public DataTable SelectClaimantsByClaimId(int claimId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectClaimantsByClaimId"))
            {
                AddParameter(cmd, "@ClaimId", SqlDbType.Int, claimId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// amountPaid goes out as SqlDbType.Decimal, and this call passes no precision or scale to
        /// AddParameter. The column's own scale decides how many decimal places are kept.
        /// </summary>
        public int InsertClaimPayment(int claimId, decimal amountPaid, string disposition, string claimType, bool isDeleted, string uuid)
        {
            using (var cmd = NewSproc("Portal.InsertClaimPayment"))
            {
                AddParameter(cmd, "@ClaimId", SqlDbType.Int, claimId);
                AddParameter(cmd, "@AmountPaid", SqlDbType.Decimal, amountPaid);
                AddParameter(cmd, "@Disposition", SqlDbType.VarChar, disposition);
                AddParameter(cmd, "@ClaimType", SqlDbType.VarChar, claimType);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// amountPaid is sent as the value to store. Nothing here adds it to an earlier amount or
        /// sums the claim's payments.
        /// </summary>
        public void UpdateClaimPayment(int claimPaymentId, int claimId, decimal amountPaid, string disposition, string claimType, bool isDeleted,
            string uuid)
        {
            using (var cmd = NewSproc("Portal.UpdateClaimPayment"))
            {
                AddParameter(cmd, "@ClaimPaymentId", SqlDbType.Int, claimPaymentId);
                AddParameter(cmd, "@ClaimId", SqlDbType.Int, claimId);
                AddParameter(cmd, "@AmountPaid", SqlDbType.Decimal, amountPaid);
                AddParameter(cmd, "@Disposition", SqlDbType.VarChar, disposition);
                AddParameter(cmd, "@ClaimType", SqlDbType.VarChar, claimType);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Any total of amountPaid across a claim's payments is left to the caller. With
        /// showDeleted true the procedure is asked for flagged payments as well, and those would
        /// then enter such a total.
        /// </summary>
        public DataTable SelectClaimPaymentsByClaimId(int claimId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectClaimPaymentsByClaimId"))
            {
                AddParameter(cmd, "@ClaimId", SqlDbType.Int, claimId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Quote-level coverage, keyed by quoteId. InsertVehicleCoverage takes the same nine values
        /// with a vehicleId instead, so the method called decides who owns the coverage.
        /// </summary>
        public int InsertCoverage(int quoteId, int coverageCodeId, int coverageLimitId, string coverageOptions, decimal premium, string calculation,
            bool isDeleted, decimal premiumChange, decimal initialPremium)
        {
            using (var cmd = NewSproc("Portal.InsertCoverage"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@CoverageCodeId", SqlDbType.Int, coverageCodeId);
                AddParameter(cmd, "@CoverageLimitId", SqlDbType.Int, coverageLimitId);
                AddParameter(cmd, "@CoverageOptions", SqlDbType.VarChar, coverageOptions);
                AddParameter(cmd, "@Premium", SqlDbType.Decimal, premium);
                // calculation is free text sent as VarChar; nothing here parses it or checks it
                // against premium.
                AddParameter(cmd, "@Calculation", SqlDbType.VarChar, calculation);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                // premiumChange and initialPremium are adjacent decimals, so passing them in the
                // wrong order compiles without any warning.
                AddParameter(cmd, "@PremiumChange", SqlDbType.Decimal, premiumChange);
                AddParameter(cmd, "@InitialPremium", SqlDbType.Decimal, initialPremium);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// coverageId, quoteId, coverageCodeId and coverageLimitId come first as four adjacent
        /// ints, so a positional slip among them compiles.
        /// </summary>
        public void UpdateCoverage(int coverageId, int quoteId, int coverageCodeId, int coverageLimitId, string coverageOptions, decimal premium,
            string calculation, bool isDeleted, decimal premiumChange, decimal initialPremium)
        {
            using (var cmd = NewSproc("Portal.UpdateCoverage"))
            {
                AddParameter(cmd, "@CoverageId", SqlDbType.Int, coverageId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@CoverageCodeId", SqlDbType.Int, coverageCodeId);
                AddParameter(cmd, "@CoverageLimitId", SqlDbType.Int, coverageLimitId);
                AddParameter(cmd, "@CoverageOptions", SqlDbType.VarChar, coverageOptions);
                AddParameter(cmd, "@Premium", SqlDbType.Decimal, premium);
                AddParameter(cmd, "@Calculation", SqlDbType.VarChar, calculation);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@PremiumChange", SqlDbType.Decimal, premiumChange);
                AddParameter(cmd, "@InitialPremium", SqlDbType.Decimal, initialPremium);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads by quote id only. Vehicle coverages have their own read,
        /// SelectCoveragesByVehicleId, keyed by vehicle.
        /// </summary>
        public DataTable SelectCoveragesByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectCoveragesByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Needs a vehicleId from InsertVehicle, which in turn needs the quote. For a new quote the
        /// order is therefore InsertQuote, then InsertVehicle, then this.
        /// </summary>
        public int InsertVehicleCoverage(int vehicleId, int coverageCodeId, int coverageLimitId, string coverageOptions, decimal premium,
            string calculation, bool isDeleted, decimal premiumChange, decimal initialPremium)
        {
            using (var cmd = NewSproc("Portal.InsertVehicleCoverage"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@CoverageCodeId", SqlDbType.Int, coverageCodeId);
                AddParameter(cmd, "@CoverageLimitId", SqlDbType.Int, coverageLimitId);
                AddParameter(cmd, "@CoverageOptions", SqlDbType.VarChar, coverageOptions);
                AddParameter(cmd, "@Premium", SqlDbType.Decimal, premium);
                AddParameter(cmd, "@Calculation", SqlDbType.VarChar, calculation);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@PremiumChange", SqlDbType.Decimal, premiumChange);
                AddParameter(cmd, "@InitialPremium", SqlDbType.Decimal, initialPremium);
                return ExecuteScalar<int>(cmd);
            }
        }

        public void UpdateVehicleCoverage(int coverageId, int vehicleId, int coverageCodeId, int coverageLimitId, string coverageOptions,
            decimal premium, string calculation, bool isDeleted, decimal premiumChange, decimal initialPremium)
        {
            using (var cmd = NewSproc("Portal.UpdateVehicleCoverage"))
            {
                AddParameter(cmd, "@CoverageId", SqlDbType.Int, coverageId);
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@CoverageCodeId", SqlDbType.Int, coverageCodeId);
                AddParameter(cmd, "@CoverageLimitId", SqlDbType.Int, coverageLimitId);
                AddParameter(cmd, "@CoverageOptions", SqlDbType.VarChar, coverageOptions);
                AddParameter(cmd, "@Premium", SqlDbType.Decimal, premium);
                AddParameter(cmd, "@Calculation", SqlDbType.VarChar, calculation);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@PremiumChange", SqlDbType.Decimal, premiumChange);
                AddParameter(cmd, "@InitialPremium", SqlDbType.Decimal, initialPremium);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Loading a quote's vehicles with their coverages takes one SelectVehiclesByQuoteId call
        /// and then one call here per vehicle. For example, 4 vehicles mean 5 round trips.
        /// </summary>
        public DataTable SelectCoveragesByVehicleId(int vehicleId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectCoveragesByVehicleId"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// itemValue is a decimal, while the vehicle's own CostNewAmount, ActualCashValue and
        /// StatedValue are ints. Equipment values can therefore carry cents, and those vehicle
        /// values cannot.
        /// </summary>
        public int InsertCustomEquipment(int vehicleId, string itemDescription, decimal itemValue, bool isDeleted, string uuid)
        {
            using (var cmd = NewSproc("Portal.InsertCustomEquipment"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ItemDescription", SqlDbType.VarChar, itemDescription);
                AddParameter(cmd, "@ItemValue", SqlDbType.Decimal, itemValue);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// customEquipmentId and vehicleId come first as adjacent ints. The description and value
        /// are sent again along with the flag.
        /// </summary>
        public void UpdateCustomEquipment(int customEquipmentId, int vehicleId, string itemDescription, decimal itemValue, bool isDeleted,
            string uuid)
        {
            using (var cmd = NewSproc("Portal.UpdateCustomEquipment"))
            {
                AddParameter(cmd, "@CustomEquipmentId", SqlDbType.Int, customEquipmentId);
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ItemDescription", SqlDbType.VarChar, itemDescription);
                AddParameter(cmd, "@ItemValue", SqlDbType.Decimal, itemValue);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                ExecuteNonQuery(cmd);
            }
        }

        public DataTable SelectCustomEquipmentByVehicleId(int vehicleId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectCustomEquipmentByVehicleId"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// A driver hangs off the quote. Its result is the driverId that InsertLicense,
        /// InsertOccupation, InsertViolation and InsertDriverMetaData take, so those calls come
        /// after this one.
        /// </summary>
        public int InsertDriver(int quoteId, int driverNumber, string firstName, string middleName, string lastName, string suffix,
            DateTime dateOfBirth, string gender, int maritalStatusId, int relationshipId, bool isExcluded, bool isDeleted, string uuid,
            int occupationalStatusId, bool sr22Requested, string taxId, int mvrStatusId, bool isDistantStudent, bool isGoodDriver, bool isGoodStudent,
            bool isTrainingCredit, DateTime trainingCompletionDate)
        {
            using (var cmd = NewSproc("Portal.InsertDriver"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@DriverNumber", SqlDbType.Int, driverNumber);
                AddParameter(cmd, "@FirstName", SqlDbType.VarChar, firstName);
                AddParameter(cmd, "@MiddleName", SqlDbType.VarChar, middleName);
                AddParameter(cmd, "@LastName", SqlDbType.VarChar, lastName);
                AddParameter(cmd, "@Suffix", SqlDbType.VarChar, suffix);
                // dateOfBirth and trainingCompletionDate are plain DateTime values. A driver with
                // no training date still sends one, and default(DateTime), year 1, fits DateTime2.
                AddParameter(cmd, "@DateOfBirth", SqlDbType.DateTime2, dateOfBirth);
                AddParameter(cmd, "@Gender", SqlDbType.VarChar, gender);
                AddParameter(cmd, "@MaritalStatusId", SqlDbType.Int, maritalStatusId);
                AddParameter(cmd, "@RelationshipId", SqlDbType.Int, relationshipId);
                AddParameter(cmd, "@IsExcluded", SqlDbType.Bit, isExcluded);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@OccupationalStatusId", SqlDbType.Int, occupationalStatusId);
                AddParameter(cmd, "@SR22Requested", SqlDbType.Bit, sr22Requested);
                // taxId is sent as given, in the same VarChar form used for insured and claimant
                // tax ids.
                AddParameter(cmd, "@TaxId", SqlDbType.VarChar, taxId);
                AddParameter(cmd, "@MVRStatusId", SqlDbType.Int, mvrStatusId);
                // isDistantStudent, isGoodDriver, isGoodStudent and isTrainingCredit are four
                // adjacent bools; the compiler cannot catch them being passed in the wrong order.
                AddParameter(cmd, "@IsDistantStudent", SqlDbType.Bit, isDistantStudent);
                AddParameter(cmd, "@IsGoodDriver", SqlDbType.Bit, isGoodDriver);
                AddParameter(cmd, "@IsGoodStudent", SqlDbType.Bit, isGoodStudent);
                AddParameter(cmd, "@IsTrainingCredit", SqlDbType.Bit, isTrainingCredit);
                AddParameter(cmd, "@TrainingCompletionDate", SqlDbType.DateTime2, trainingCompletionDate);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// Takes the same 22 fields as InsertDriver, with driverId in front; driverId, quoteId and
        /// driverNumber come first as three adjacent ints. Flagging a driver deleted here addresses
        /// no licence, occupation or violation row, since each of those has its own update.
        /// </summary>
        public void UpdateDriver(int driverId, int quoteId, int driverNumber, string firstName, string middleName, string lastName, string suffix,
            DateTime dateOfBirth, string gender, int maritalStatusId, int relationshipId, bool isExcluded, bool isDeleted, string uuid,
            int occupationalStatusId, bool sr22Requested, string taxId, int mvrStatusId, bool isDistantStudent, bool isGoodDriver, bool isGoodStudent,
            bool isTrainingCredit, DateTime trainingCompletionDate)
        {
            using (var cmd = NewSproc("Portal.UpdateDriver"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@DriverNumber", SqlDbType.Int, driverNumber);
                AddParameter(cmd, "@FirstName", SqlDbType.VarChar, firstName);
                AddParameter(cmd, "@MiddleName", SqlDbType.VarChar, middleName);
                AddParameter(cmd, "@LastName", SqlDbType.VarChar, lastName);
                AddParameter(cmd, "@Suffix", SqlDbType.VarChar, suffix);
                AddParameter(cmd, "@DateOfBirth", SqlDbType.DateTime2, dateOfBirth);
                AddParameter(cmd, "@Gender", SqlDbType.VarChar, gender);
                AddParameter(cmd, "@MaritalStatusId", SqlDbType.Int, maritalStatusId);
                AddParameter(cmd, "@RelationshipId", SqlDbType.Int, relationshipId);
                AddParameter(cmd, "@IsExcluded", SqlDbType.Bit, isExcluded);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@OccupationalStatusId", SqlDbType.Int, occupationalStatusId);
                AddParameter(cmd, "@SR22Requested", SqlDbType.Bit, sr22Requested);
                AddParameter(cmd, "@TaxId", SqlDbType.VarChar, taxId);
                AddParameter(cmd, "@MVRStatusId", SqlDbType.Int, mvrStatusId);
                AddParameter(cmd, "@IsDistantStudent", SqlDbType.Bit, isDistantStudent);
                AddParameter(cmd, "@IsGoodDriver", SqlDbType.Bit, isGoodDriver);
                AddParameter(cmd, "@IsGoodStudent", SqlDbType.Bit, isGoodStudent);
                AddParameter(cmd, "@IsTrainingCredit", SqlDbType.Bit, isTrainingCredit);
                AddParameter(cmd, "@TrainingCompletionDate", SqlDbType.DateTime2, trainingCompletionDate);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Entry point of the driver branch: each row's driver id feeds SelectLicenseByDriverId,
        /// SelectOccupationsByDriverId, SelectViolationsByDriverId and
        /// SelectDriverMetaDataByDriverId.
        /// </summary>
        public DataTable SelectDriversByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectDriversByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// A fee belongs to an installment, so InsertQuote, InsertPaymentPlan and InsertInstallment
        /// must run before it, each supplying the id the next one takes.
        /// </summary>
        public int InsertFee(int installmentId, string description, decimal amount, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertFee"))
            {
                AddParameter(cmd, "@InstallmentId", SqlDbType.Int, installmentId);
                AddParameter(cmd, "@Description", SqlDbType.VarChar, description);
                AddParameter(cmd, "@Amount", SqlDbType.Decimal, amount);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// feeId and installmentId come first as adjacent ints. The installment id is sent on every
        /// update together with the fee's own id.
        /// </summary>
        public void UpdateFee(int feeId, int installmentId, string description, decimal amount, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateFee"))
            {
                AddParameter(cmd, "@FeeId", SqlDbType.Int, feeId);
                AddParameter(cmd, "@InstallmentId", SqlDbType.Int, installmentId);
                AddParameter(cmd, "@Description", SqlDbType.VarChar, description);
                AddParameter(cmd, "@Amount", SqlDbType.Decimal, amount);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Returns the fees of every installment of the plan; each row carries its InstallmentId.
        /// </summary>
        public DataTable SelectFeesByPaymentPlanId(int paymentPlanId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectFeesByPaymentPlanId"))
            {
                // The key is the plan, while InsertFee wrote each fee under an installment id. For
                // example, a plan of 6 installments with 2 fees each was written by 12 InsertFee
                // calls across 6 installment ids, yet this read takes only the plan id.
                AddParameter(cmd, "@PaymentPlanId", SqlDbType.Int, paymentPlanId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// mailingAddress is an int like the quote's own mailing address, not address text.
        /// cellPhone, homePhone, workPhone and workExtension are four adjacent strings and easy to
        /// pass out of order.
        /// </summary>
        public int InsertInsured(int quoteId, string firstName, string middleName, string lastName, string suffix, string cellPhone, string homePhone,
            string workPhone, string workExtension, string email, int customerId, int mailingAddress, int insuredTypeId, bool isDeleted, string uuid,
            string taxId)
        {
            using (var cmd = NewSproc("Portal.InsertInsured"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@FirstName", SqlDbType.VarChar, firstName);
                AddParameter(cmd, "@MiddleName", SqlDbType.VarChar, middleName);
                AddParameter(cmd, "@LastName", SqlDbType.VarChar, lastName);
                AddParameter(cmd, "@Suffix", SqlDbType.VarChar, suffix);
                AddParameter(cmd, "@CellPhone", SqlDbType.VarChar, cellPhone);
                AddParameter(cmd, "@HomePhone", SqlDbType.VarChar, homePhone);
                AddParameter(cmd, "@WorkPhone", SqlDbType.VarChar, workPhone);
                AddParameter(cmd, "@WorkExtension", SqlDbType.VarChar, workExtension);
                AddParameter(cmd, "@Email", SqlDbType.VarChar, email);
                // customerId is a plain int passed through; nothing here looks it up.
                AddParameter(cmd, "@CustomerId", SqlDbType.Int, customerId);
                AddParameter(cmd, "@MailingAddress", SqlDbType.Int, mailingAddress);
                AddParameter(cmd, "@InsuredTypeId", SqlDbType.Int, insuredTypeId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@TaxId", SqlDbType.VarChar, taxId);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// No argument is optional: each call supplies all 17 values, the insured's id first, then
        /// quoteId, then the rest of the fields InsertInsured takes.
        /// </summary>
        public void UpdateInsured(int insuredId, int quoteId, string firstName, string middleName, string lastName, string suffix, string cellPhone,
            string homePhone, string workPhone, string workExtension, string email, int customerId, int mailingAddress, int insuredTypeId,
            bool isDeleted, string uuid, string taxId)
        {
            using (var cmd = NewSproc("Portal.UpdateInsured"))
            {
                AddParameter(cmd, "@InsuredId", SqlDbType.Int, insuredId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@FirstName", SqlDbType.VarChar, firstName);
                AddParameter(cmd, "@MiddleName", SqlDbType.VarChar, middleName);
                AddParameter(cmd, "@LastName", SqlDbType.VarChar, lastName);
                AddParameter(cmd, "@Suffix", SqlDbType.VarChar, suffix);
                AddParameter(cmd, "@CellPhone", SqlDbType.VarChar, cellPhone);
                AddParameter(cmd, "@HomePhone", SqlDbType.VarChar, homePhone);
                AddParameter(cmd, "@WorkPhone", SqlDbType.VarChar, workPhone);
                AddParameter(cmd, "@WorkExtension", SqlDbType.VarChar, workExtension);
                AddParameter(cmd, "@Email", SqlDbType.VarChar, email);
                AddParameter(cmd, "@CustomerId", SqlDbType.Int, customerId);
                AddParameter(cmd, "@MailingAddress", SqlDbType.Int, mailingAddress);
                AddParameter(cmd, "@InsuredTypeId", SqlDbType.Int, insuredTypeId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@TaxId", SqlDbType.VarChar, taxId);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Every InsertInsured call for the quote wrote under this same quoteId; this read takes
        /// only that key plus the deleted flag.
        /// </summary>
        public DataTable SelectInsuredsByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectInsuredsByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// dateLicensed and intDateLicensed are nullable and may go out with no value, while
        /// monthsLicensed and monthsLicensedInternationally are plain ints. Both forms are sent as
        /// given, so nothing here derives months from a date.
        /// </summary>
        public int InsertLicense(int driverId, int licenseTypeId, string licenseNumber, string licenseState, int licenseStatusId, int mvrStatusId,
            string verifiedHash, DateTime? dateLicensed, DateTime? intDateLicensed, int monthsLicensed, int monthsLicensedInternationally,
            bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertLicense"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@LicenseTypeId", SqlDbType.Int, licenseTypeId);
                AddParameter(cmd, "@LicenseNumber", SqlDbType.VarChar, licenseNumber);
                AddParameter(cmd, "@LicenseState", SqlDbType.VarChar, licenseState);
                AddParameter(cmd, "@LicenseStatusId", SqlDbType.Int, licenseStatusId);
                AddParameter(cmd, "@MVRStatusId", SqlDbType.Int, mvrStatusId);
                // verifiedHash is text passed as given; it is neither computed nor checked here.
                AddParameter(cmd, "@VerifiedHash", SqlDbType.VarChar, verifiedHash);
                AddParameter(cmd, "@DateLicensed", SqlDbType.DateTime2, dateLicensed);
                AddParameter(cmd, "@IntDateLicensed", SqlDbType.DateTime2, intDateLicensed);
                AddParameter(cmd, "@MonthsLicensed", SqlDbType.Int, monthsLicensed);
                AddParameter(cmd, "@MonthsLicensedInternationally", SqlDbType.Int, monthsLicensedInternationally);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// licenseId, driverId and licenseTypeId come first as three adjacent ints. The two licence
        /// dates stay nullable on update, as on insert.
        /// </summary>
        public void UpdateLicense(int licenseId, int driverId, int licenseTypeId, string licenseNumber, string licenseState, int licenseStatusId,
            int mvrStatusId, string verifiedHash, DateTime? dateLicensed, DateTime? intDateLicensed, int monthsLicensed,
            int monthsLicensedInternationally, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateLicense"))
            {
                AddParameter(cmd, "@LicenseId", SqlDbType.Int, licenseId);
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@LicenseTypeId", SqlDbType.Int, licenseTypeId);
                AddParameter(cmd, "@LicenseNumber", SqlDbType.VarChar, licenseNumber);
                AddParameter(cmd, "@LicenseState", SqlDbType.VarChar, licenseState);
                AddParameter(cmd, "@LicenseStatusId", SqlDbType.Int, licenseStatusId);
                AddParameter(cmd, "@MVRStatusId", SqlDbType.Int, mvrStatusId);
                AddParameter(cmd, "@VerifiedHash", SqlDbType.VarChar, verifiedHash);
                AddParameter(cmd, "@DateLicensed", SqlDbType.DateTime2, dateLicensed);
                AddParameter(cmd, "@IntDateLicensed", SqlDbType.DateTime2, intDateLicensed);
                AddParameter(cmd, "@MonthsLicensed", SqlDbType.Int, monthsLicensed);
                AddParameter(cmd, "@MonthsLicensedInternationally", SqlDbType.Int, monthsLicensedInternationally);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        public DataTable SelectLicenseByDriverId(int driverId)
        {
            using (var cmd = NewSproc("Portal.SelectLicenseByDriverId"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// longitude and latitude are doubles sent as SqlDbType.Float, SQL Server's 8-byte float,
        /// so they keep double precision. Longitude comes first in both the signature and the
        /// parameter list, and since both are doubles a swap compiles.
        /// </summary>
        public int InsertLocation(int quoteId, int locationNumber, string address1, string address2, string city, string county, string state,
            string postalCode, string zipFour, bool isDeleted, string verifiedHash, double longitude, double latitude, string geoCodeHash, string uuid,
            bool verificationOverride)
        {
            using (var cmd = NewSproc("Portal.InsertLocation"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                // locationNumber is supplied by the caller; nothing here numbers locations or
                // checks for a repeated number within the quote.
                AddParameter(cmd, "@LocationNumber", SqlDbType.Int, locationNumber);
                AddParameter(cmd, "@Address1", SqlDbType.VarChar, address1);
                AddParameter(cmd, "@Address2", SqlDbType.VarChar, address2);
                AddParameter(cmd, "@City", SqlDbType.VarChar, city);
                AddParameter(cmd, "@County", SqlDbType.VarChar, county);
                AddParameter(cmd, "@State", SqlDbType.VarChar, state);
                AddParameter(cmd, "@PostalCode", SqlDbType.VarChar, postalCode);
                AddParameter(cmd, "@ZipFour", SqlDbType.VarChar, zipFour);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@VerifiedHash", SqlDbType.VarChar, verifiedHash);
                AddParameter(cmd, "@Longitude", SqlDbType.Float, longitude);
                AddParameter(cmd, "@Latitude", SqlDbType.Float, latitude);
                AddParameter(cmd, "@GeoCodeHash", SqlDbType.VarChar, geoCodeHash);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@VerificationOverride", SqlDbType.Bit, verificationOverride);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// verifiedHash and geoCodeHash go out as passed. Editing the address fields here does not
        /// recompute either value, so the caller decides which hashes accompany the new address.
        /// </summary>
        public void UpdateLocation(int locationId, int quoteId, int locationNumber, string address1, string address2, string city, string county,
            string state, string postalCode, string zipFour, bool isDeleted, string verifiedHash, double longitude, double latitude,
            string geoCodeHash, string uuid, bool verificationOverride)
        {
            using (var cmd = NewSproc("Portal.UpdateLocation"))
            {
                AddParameter(cmd, "@LocationId", SqlDbType.Int, locationId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@LocationNumber", SqlDbType.Int, locationNumber);
                AddParameter(cmd, "@Address1", SqlDbType.VarChar, address1);
                AddParameter(cmd, "@Address2", SqlDbType.VarChar, address2);
                AddParameter(cmd, "@City", SqlDbType.VarChar, city);
                AddParameter(cmd, "@County", SqlDbType.VarChar, county);
                AddParameter(cmd, "@State", SqlDbType.VarChar, state);
                AddParameter(cmd, "@PostalCode", SqlDbType.VarChar, postalCode);
                AddParameter(cmd, "@ZipFour", SqlDbType.VarChar, zipFour);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@VerifiedHash", SqlDbType.VarChar, verifiedHash);
                AddParameter(cmd, "@Longitude", SqlDbType.Float, longitude);
                AddParameter(cmd, "@Latitude", SqlDbType.Float, latitude);
                AddParameter(cmd, "@GeoCodeHash", SqlDbType.VarChar, geoCodeHash);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@VerificationOverride", SqlDbType.Bit, verificationOverride);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads every location of the quote by quote id; the deleted flag is always sent.
        /// </summary>
        public DataTable SelectLocationsByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectLocationsByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// modifierTypeId, modifierScopeId and modifierReference are plain ints passed through;
        /// nothing here checks them against any other record.
        /// </summary>
        public int InsertModifier(int quoteId, int modifierTypeId, int modifierScopeId, int modifierReference, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertModifier"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ModifierTypeId", SqlDbType.Int, modifierTypeId);
                AddParameter(cmd, "@ModifierScopeId", SqlDbType.Int, modifierScopeId);
                AddParameter(cmd, "@ModifierReference", SqlDbType.Int, modifierReference);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// modifierId, quoteId, modifierTypeId, modifierScopeId and modifierReference are five
        /// adjacent ints, so a positional slip among them compiles and writes the wrong values.
        /// </summary>
        public void UpdateModifier(int modifierId, int quoteId, int modifierTypeId, int modifierScopeId, int modifierReference, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateModifier"))
            {
                AddParameter(cmd, "@ModifierId", SqlDbType.Int, modifierId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ModifierTypeId", SqlDbType.Int, modifierTypeId);
                AddParameter(cmd, "@ModifierScopeId", SqlDbType.Int, modifierScopeId);
                AddParameter(cmd, "@ModifierReference", SqlDbType.Int, modifierReference);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a quote's modifiers by quote id, always sending the deleted flag.
        /// </summary>
        public DataTable SelectModifiersByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectModifiersByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// An occupation belongs to a driver and carries its employer's address as text fields,
        /// unlike the quote's garaging and mailing addresses, which are ints.
        /// </summary>
        public int InsertOccupation(int driverId, int categoryId, int subCategoryId, string employerName, string address1, string address2,
            string city, string county, string state, string postalCode, string zipFour, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertOccupation"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@CategoryId", SqlDbType.Int, categoryId);
                AddParameter(cmd, "@SubCategoryId", SqlDbType.Int, subCategoryId);
                AddParameter(cmd, "@EmployerName", SqlDbType.VarChar, employerName);
                AddParameter(cmd, "@Address1", SqlDbType.VarChar, address1);
                AddParameter(cmd, "@Address2", SqlDbType.VarChar, address2);
                AddParameter(cmd, "@City", SqlDbType.VarChar, city);
                AddParameter(cmd, "@County", SqlDbType.VarChar, county);
                AddParameter(cmd, "@State", SqlDbType.VarChar, state);
                AddParameter(cmd, "@PostalCode", SqlDbType.VarChar, postalCode);
                AddParameter(cmd, "@ZipFour", SqlDbType.VarChar, zipFour);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// occupationId, driverId, categoryId and subCategoryId come first as four adjacent ints.
        /// The employer address is sent whole again on each update.
        /// </summary>
        public void UpdateOccupation(int occupationId, int driverId, int categoryId, int subCategoryId, string employerName, string address1,
            string address2, string city, string county, string state, string postalCode, string zipFour, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateOccupation"))
            {
                AddParameter(cmd, "@OccupationId", SqlDbType.Int, occupationId);
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@CategoryId", SqlDbType.Int, categoryId);
                AddParameter(cmd, "@SubCategoryId", SqlDbType.Int, subCategoryId);
                AddParameter(cmd, "@EmployerName", SqlDbType.VarChar, employerName);
                AddParameter(cmd, "@Address1", SqlDbType.VarChar, address1);
                AddParameter(cmd, "@Address2", SqlDbType.VarChar, address2);
                AddParameter(cmd, "@City", SqlDbType.VarChar, city);
                AddParameter(cmd, "@County", SqlDbType.VarChar, county);
                AddParameter(cmd, "@State", SqlDbType.VarChar, state);
                AddParameter(cmd, "@PostalCode", SqlDbType.VarChar, postalCode);
                AddParameter(cmd, "@ZipFour", SqlDbType.VarChar, zipFour);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads by driver id, the value InsertDriver returned; the deleted flag is always sent.
        /// </summary>
        public DataTable SelectOccupationsByDriverId(int driverId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectOccupationsByDriverId"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// The amounts are passed as given, and nothing here checks that they agree. For instance,
        /// nothing tests whether a 200.00 down payment plus 5 payments of 160.00 matches a
        /// totalPremium of 1000.00. The result is the paymentPlanId that InsertInstallment takes.
        /// </summary>
        public int InsertPaymentPlan(int quoteId, int paymentPlanListId, decimal downPaymentAmount, decimal monthlyPayment, int numberOfPayments,
            decimal totalPremium, decimal totalFees, bool isDeleted, bool isEft, int downPaymentId, string planDescription)
        {
            using (var cmd = NewSproc("Portal.InsertPaymentPlan"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@PaymentPlanListId", SqlDbType.Int, paymentPlanListId);
                AddParameter(cmd, "@DownPaymentAmount", SqlDbType.Decimal, downPaymentAmount);
                AddParameter(cmd, "@MonthlyPayment", SqlDbType.Decimal, monthlyPayment);
                AddParameter(cmd, "@NumberOfPayments", SqlDbType.Int, numberOfPayments);
                AddParameter(cmd, "@TotalPremium", SqlDbType.Decimal, totalPremium);
                AddParameter(cmd, "@TotalFees", SqlDbType.Decimal, totalFees);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                // isEft is only a flag. Account details go through InsertEFTAccount, which is
                // keyed by quote, not by plan.
                AddParameter(cmd, "@IsEft", SqlDbType.Bit, isEft);
                AddParameter(cmd, "@DownPaymentId", SqlDbType.Int, downPaymentId);
                AddParameter(cmd, "@PlanDescription", SqlDbType.VarChar, planDescription);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// paymentPlanId, quoteId and paymentPlanListId are three adjacent ints ahead of the
        /// amounts, so a positional slip among them compiles.
        /// </summary>
        public void UpdatePaymentPlan(int paymentPlanId, int quoteId, int paymentPlanListId, decimal downPaymentAmount, decimal monthlyPayment,
            int numberOfPayments, decimal totalPremium, decimal totalFees, bool isDeleted, bool isEft, int downPaymentId, string planDescription)
        {
            using (var cmd = NewSproc("Portal.UpdatePaymentPlan"))
            {
                AddParameter(cmd, "@PaymentPlanId", SqlDbType.Int, paymentPlanId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@PaymentPlanListId", SqlDbType.Int, paymentPlanListId);
                AddParameter(cmd, "@DownPaymentAmount", SqlDbType.Decimal, downPaymentAmount);
                AddParameter(cmd, "@MonthlyPayment", SqlDbType.Decimal, monthlyPayment);
                AddParameter(cmd, "@NumberOfPayments", SqlDbType.Int, numberOfPayments);
                AddParameter(cmd, "@TotalPremium", SqlDbType.Decimal, totalPremium);
                AddParameter(cmd, "@TotalFees", SqlDbType.Decimal, totalFees);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsEft", SqlDbType.Bit, isEft);
                AddParameter(cmd, "@DownPaymentId", SqlDbType.Int, downPaymentId);
                AddParameter(cmd, "@PlanDescription", SqlDbType.VarChar, planDescription);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Singular name, but the result is a DataTable and nothing here limits it to one row. With
        /// showDeleted true, plans flagged deleted are asked for too.
        /// </summary>
        public DataTable SelectPaymentPlanByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectPaymentPlanByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// number is a plain int chosen by the caller; nothing here sequences installments. The
        /// result is the installmentId that InsertFee takes.
        /// </summary>
        public int InsertInstallment(int paymentPlanId, int number, DateTime dueDate, decimal chargedPremium, decimal paid, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertInstallment"))
            {
                AddParameter(cmd, "@PaymentPlanId", SqlDbType.Int, paymentPlanId);
                AddParameter(cmd, "@Number", SqlDbType.Int, number);
                AddParameter(cmd, "@DueDate", SqlDbType.DateTime2, dueDate);
                // chargedPremium and paid are adjacent decimals, so swapping them compiles.
                AddParameter(cmd, "@ChargedPremium", SqlDbType.Decimal, chargedPremium);
                AddParameter(cmd, "@Paid", SqlDbType.Decimal, paid);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// installmentId, paymentPlanId and number come first as three adjacent ints. paid is sent
        /// as passed, with no arithmetic on any earlier value here.
        /// </summary>
        public void UpdateInstallment(int installmentId, int paymentPlanId, int number, DateTime dueDate, decimal chargedPremium, decimal paid,
            bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateInstallment"))
            {
                AddParameter(cmd, "@InstallmentId", SqlDbType.Int, installmentId);
                AddParameter(cmd, "@PaymentPlanId", SqlDbType.Int, paymentPlanId);
                AddParameter(cmd, "@Number", SqlDbType.Int, number);
                AddParameter(cmd, "@DueDate", SqlDbType.DateTime2, dueDate);
                AddParameter(cmd, "@ChargedPremium", SqlDbType.Decimal, chargedPremium);
                AddParameter(cmd, "@Paid", SqlDbType.Decimal, paid);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads all installments of one plan. Their ids are the keys that InsertFee and UpdateFee
        /// take.
        /// </summary>
        public DataTable SelectInstallmentsByPaymentPlanId(int paymentPlanId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectInstallmentsByPaymentPlanId"))
            {
                AddParameter(cmd, "@PaymentPlanId", SqlDbType.Int, paymentPlanId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// historyId, sourceId, reportStatusId and reportTypeId are four adjacent ints. dateOrdered
        /// cannot be null, so every report carries an order date.
        /// </summary>
        public int InsertThirdPartyReport(int quoteId, DateTime dateOrdered, int historyId, int sourceId, int reportStatusId, int reportTypeId,
            bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertThirdPartyReport"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@DateOrdered", SqlDbType.DateTime2, dateOrdered);
                AddParameter(cmd, "@HistoryId", SqlDbType.Int, historyId);
                AddParameter(cmd, "@SourceId", SqlDbType.Int, sourceId);
                AddParameter(cmd, "@ReportStatusId", SqlDbType.Int, reportStatusId);
                AddParameter(cmd, "@ReportTypeId", SqlDbType.Int, reportTypeId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// thirdPartyReportId and quoteId come first as adjacent ints, and every other field is
        /// sent again.
        /// </summary>
        public void UpdateThirdPartyReport(int thirdPartyReportId, int quoteId, DateTime dateOrdered, int historyId, int sourceId, int reportStatusId,
            int reportTypeId, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateThirdPartyReport"))
            {
                AddParameter(cmd, "@ThirdPartyReportId", SqlDbType.Int, thirdPartyReportId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@DateOrdered", SqlDbType.DateTime2, dateOrdered);
                AddParameter(cmd, "@HistoryId", SqlDbType.Int, historyId);
                AddParameter(cmd, "@SourceId", SqlDbType.Int, sourceId);
                AddParameter(cmd, "@ReportStatusId", SqlDbType.Int, reportStatusId);
                AddParameter(cmd, "@ReportTypeId", SqlDbType.Int, reportTypeId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a quote's third-party reports by quote id, with the deleted flag.
        /// </summary>
        public DataTable SelectThirdPartyReportsByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectThirdPartyReportsByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// dateCleared cannot be null even when isCleared is false, so an uncleared flag still
        /// sends a date; default(DateTime) fits DateTime2. clearedBy is text.
        /// </summary>
        public int InsertUnderwritingFlag(int quoteId, int flagScopeId, int flagListId, int flagReference, bool isDeleted, bool isCleared,
            string clearedBy, DateTime dateCleared, bool hardStop, bool isPrivate, string flagDescription)
        {
            using (var cmd = NewSproc("Portal.InsertUnderwritingFlag"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@FlagScopeId", SqlDbType.Int, flagScopeId);
                AddParameter(cmd, "@FlagListId", SqlDbType.Int, flagListId);
                AddParameter(cmd, "@FlagReference", SqlDbType.Int, flagReference);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsCleared", SqlDbType.Bit, isCleared);
                AddParameter(cmd, "@ClearedBy", SqlDbType.VarChar, clearedBy);
                AddParameter(cmd, "@DateCleared", SqlDbType.DateTime2, dateCleared);
                // hardStop and isPrivate are adjacent bools passed as given; nothing here acts on
                // a hard stop.
                AddParameter(cmd, "@HardStop", SqlDbType.Bit, hardStop);
                AddParameter(cmd, "@IsPrivate", SqlDbType.Bit, isPrivate);
                AddParameter(cmd, "@FlagDescription", SqlDbType.VarChar, flagDescription);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// isCleared, clearedBy and dateCleared are all set by the caller; nothing here fills in a
        /// user or the current time.
        /// </summary>
        public void UpdateUnderwritingFlag(int underwritingFlagId, int quoteId, int flagScopeId, int flagListId, int flagReference, bool isDeleted,
            bool isCleared, string clearedBy, DateTime dateCleared, bool hardStop, bool isPrivate, string flagDescription)
        {
            using (var cmd = NewSproc("Portal.UpdateUnderwritingFlag"))
            {
                AddParameter(cmd, "@UnderwritingFlagId", SqlDbType.Int, underwritingFlagId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@FlagScopeId", SqlDbType.Int, flagScopeId);
                AddParameter(cmd, "@FlagListId", SqlDbType.Int, flagListId);
                AddParameter(cmd, "@FlagReference", SqlDbType.Int, flagReference);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsCleared", SqlDbType.Bit, isCleared);
                AddParameter(cmd, "@ClearedBy", SqlDbType.VarChar, clearedBy);
                AddParameter(cmd, "@DateCleared", SqlDbType.DateTime2, dateCleared);
                AddParameter(cmd, "@HardStop", SqlDbType.Bit, hardStop);
                AddParameter(cmd, "@IsPrivate", SqlDbType.Bit, isPrivate);
                AddParameter(cmd, "@FlagDescription", SqlDbType.VarChar, flagDescription);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a quote's underwriting flags by quote id, with the deleted flag.
        /// </summary>
        public DataTable SelectUnderwritingFlagsByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectUnderwritingFlagsByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// answer is the only nullable bool in this class, so a question can be stored as true,
        /// false or unanswered. Every other flag here is a plain bool.
        /// </summary>
        public int InsertUnderwritingQuestion(int quoteId, int questionListId, bool? answer, string comments, bool isDeleted, bool isProducer)
        {
            using (var cmd = NewSproc("Portal.InsertUnderwritingQuestion"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@QuestionListId", SqlDbType.Int, questionListId);
                AddParameter(cmd, "@Answer", SqlDbType.Bit, answer);
                AddParameter(cmd, "@Comments", SqlDbType.VarChar, comments);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsProducer", SqlDbType.Bit, isProducer);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// underwritingQuestionId, quoteId and questionListId come first as three adjacent ints;
        /// answer stays nullable on update.
        /// </summary>
        public void UpdateUnderwritingQuestion(int underwritingQuestionId, int quoteId, int questionListId, bool? answer, string comments,
            bool isDeleted, bool isProducer)
        {
            using (var cmd = NewSproc("Portal.UpdateUnderwritingQuestion"))
            {
                AddParameter(cmd, "@UnderwritingQuestionId", SqlDbType.Int, underwritingQuestionId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@QuestionListId", SqlDbType.Int, questionListId);
                AddParameter(cmd, "@Answer", SqlDbType.Bit, answer);
                AddParameter(cmd, "@Comments", SqlDbType.VarChar, comments);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@IsProducer", SqlDbType.Bit, isProducer);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a quote's underwriting questions by quote id, with the deleted flag.
        /// </summary>
        public DataTable SelectUnderwritingQuestionsByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectUnderwritingQuestionsByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Takes the vehicle's 48 scalar fields in an order unlike the Vehicle entity's property
        /// order, so a caller copying from a Vehicle must match each argument by name. The child
        /// lists are not sent here. Coverages, equipment, interests, symbols, damages and metadata
        /// each go through their own insert with the vehicle id this call yields.
        /// </summary>
        public int InsertVehicle(int quoteId, int vehicleNumber, int lookupTypeId, string vin, string vinPattern, int year, string make, string model,
            int bodyTypeId, int performanceTypeId, int primaryUseTypeId, string licensePlate, int oneWayMiles, int annualMileage, int odometerReading,
            int daysCommuting, string color, int garagingAddress, int commutingAddress, string verifiedHash, bool isSalvaged, bool isFlooded,
            bool isDeleted, string uuid, string lossDisposition, int assignedDriver, int cylinders, int antiTheftTypeId, int costNewAmount,
            int actualCashValue, int statedValue, int restraintTypeId, bool isGrayMarket, bool antiLockBrakes, bool isStolen, bool isSevereIssues,
            bool isUsedByOthers, bool daytimeRunningLights, int historyScore, int ownershipTypeId, bool isFourWheelDrive, string licensePlateState,
            string bodyStyle, bool isConvertible, DateTime? purchaseDate, bool highRisk, decimal physicalDamageSurcharge, bool isISOOverride)
        {
            using (var cmd = NewSproc("Portal.InsertVehicle"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@VehicleNumber", SqlDbType.Int, vehicleNumber);
                AddParameter(cmd, "@LookupTypeId", SqlDbType.Int, lookupTypeId);
                // vin and vinPattern are both sent as text. Nothing here decodes the VIN, so year,
                // make and model travel as separate arguments.
                AddParameter(cmd, "@VIN", SqlDbType.VarChar, vin);
                AddParameter(cmd, "@VINPattern", SqlDbType.VarChar, vinPattern);
                // year is an int sent as is; nothing here checks it against the VIN.
                AddParameter(cmd, "@Year", SqlDbType.Int, year);
                AddParameter(cmd, "@Make", SqlDbType.VarChar, make);
                AddParameter(cmd, "@Model", SqlDbType.VarChar, model);
                AddParameter(cmd, "@BodyTypeId", SqlDbType.Int, bodyTypeId);
                AddParameter(cmd, "@PerformanceTypeId", SqlDbType.Int, performanceTypeId);
                AddParameter(cmd, "@PrimaryUseTypeId", SqlDbType.Int, primaryUseTypeId);
                AddParameter(cmd, "@LicensePlate", SqlDbType.VarChar, licensePlate);
                AddParameter(cmd, "@OneWayMiles", SqlDbType.Int, oneWayMiles);
                AddParameter(cmd, "@AnnualMileage", SqlDbType.Int, annualMileage);
                AddParameter(cmd, "@OdometerReading", SqlDbType.Int, odometerReading);
                AddParameter(cmd, "@DaysCommuting", SqlDbType.Int, daysCommuting);
                AddParameter(cmd, "@Color", SqlDbType.VarChar, color);
                // Both addresses are ints, matching the quote's int address fields.
                AddParameter(cmd, "@GaragingAddress", SqlDbType.Int, garagingAddress);
                AddParameter(cmd, "@CommutingAddress", SqlDbType.Int, commutingAddress);
                AddParameter(cmd, "@VerifiedHash", SqlDbType.VarChar, verifiedHash);
                // isSalvaged, isFlooded and isDeleted are three adjacent bools. The six from
                // isGrayMarket through daytimeRunningLights further down are adjacent as well, and
                // the compiler cannot tell any of them apart.
                AddParameter(cmd, "@IsSalvaged", SqlDbType.Bit, isSalvaged);
                AddParameter(cmd, "@IsFlooded", SqlDbType.Bit, isFlooded);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@LossDisposition", SqlDbType.VarChar, lossDisposition);
                // assignedDriver is a plain int; nothing here checks it against the drivers
                // inserted for the quote.
                AddParameter(cmd, "@AssignedDriver", SqlDbType.Int, assignedDriver);
                AddParameter(cmd, "@Cylinders", SqlDbType.Int, cylinders);
                AddParameter(cmd, "@AntiTheftTypeId", SqlDbType.Int, antiTheftTypeId);
                // costNewAmount, actualCashValue and statedValue are three adjacent ints sent as
                // Int, so only whole amounts fit. For example, a stated value of 12,499.99 must be
                // turned into an int by the caller before the call.
                AddParameter(cmd, "@CostNewAmount", SqlDbType.Int, costNewAmount);
                AddParameter(cmd, "@ActualCashValue", SqlDbType.Int, actualCashValue);
                AddParameter(cmd, "@StatedValue", SqlDbType.Int, statedValue);
                AddParameter(cmd, "@RestraintTypeId", SqlDbType.Int, restraintTypeId);
                AddParameter(cmd, "@IsGrayMarket", SqlDbType.Bit, isGrayMarket);
                AddParameter(cmd, "@AntiLockBrakes", SqlDbType.Bit, antiLockBrakes);
                AddParameter(cmd, "@IsStolen", SqlDbType.Bit, isStolen);
                AddParameter(cmd, "@IsSevereIssues", SqlDbType.Bit, isSevereIssues);
                AddParameter(cmd, "@IsUsedByOthers", SqlDbType.Bit, isUsedByOthers);
                AddParameter(cmd, "@DaytimeRunningLights", SqlDbType.Bit, daytimeRunningLights);
                AddParameter(cmd, "@HistoryScore", SqlDbType.Int, historyScore);
                AddParameter(cmd, "@OwnershipTypeId", SqlDbType.Int, ownershipTypeId);
                AddParameter(cmd, "@IsFourWheelDrive", SqlDbType.Bit, isFourWheelDrive);
                AddParameter(cmd, "@LicensePlateState", SqlDbType.VarChar, licensePlateState);
                AddParameter(cmd, "@BodyStyle", SqlDbType.VarChar, bodyStyle);
                AddParameter(cmd, "@IsConvertible", SqlDbType.Bit, isConvertible);
                // purchaseDate is the vehicle's only nullable date and may go out with no value.
                AddParameter(cmd, "@PurchaseDate", SqlDbType.DateTime2, purchaseDate);
                AddParameter(cmd, "@HighRisk", SqlDbType.Bit, highRisk);
                // physicalDamageSurcharge is the only decimal among the vehicle's fields.
                AddParameter(cmd, "@PhysicalDamageSurcharge", SqlDbType.Decimal, physicalDamageSurcharge);
                AddParameter(cmd, "@IsISOOverride", SqlDbType.Bit, isISOOverride);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// Takes 49 arguments: vehicleId, then the same 48 that InsertVehicle takes, in the same
        /// order; vehicleId and quoteId come first as adjacent ints. Every update sends all of
        /// them, so changing only the colour still means passing the other 47 fields.
        /// </summary>
        public void UpdateVehicle(int vehicleId, int quoteId, int vehicleNumber, int lookupTypeId, string vin, string vinPattern, int year,
            string make, string model, int bodyTypeId, int performanceTypeId, int primaryUseTypeId, string licensePlate, int oneWayMiles,
            int annualMileage, int odometerReading, int daysCommuting, string color, int garagingAddress, int commutingAddress, string verifiedHash,
            bool isSalvaged, bool isFlooded, bool isDeleted, string uuid, string lossDisposition, int assignedDriver, int cylinders,
            int antiTheftTypeId, int costNewAmount, int actualCashValue, int statedValue, int restraintTypeId, bool isGrayMarket, bool antiLockBrakes,
            bool isStolen, bool isSevereIssues, bool isUsedByOthers, bool daytimeRunningLights, int historyScore, int ownershipTypeId,
            bool isFourWheelDrive, string licensePlateState, string bodyStyle, bool isConvertible, DateTime? purchaseDate, bool highRisk,
            decimal physicalDamageSurcharge, bool isISOOverride)
        {
            using (var cmd = NewSproc("Portal.UpdateVehicle"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@VehicleNumber", SqlDbType.Int, vehicleNumber);
                AddParameter(cmd, "@LookupTypeId", SqlDbType.Int, lookupTypeId);
                AddParameter(cmd, "@VIN", SqlDbType.VarChar, vin);
                AddParameter(cmd, "@VINPattern", SqlDbType.VarChar, vinPattern);
                AddParameter(cmd, "@Year", SqlDbType.Int, year);
                AddParameter(cmd, "@Make", SqlDbType.VarChar, make);
                AddParameter(cmd, "@Model", SqlDbType.VarChar, model);
                AddParameter(cmd, "@BodyTypeId", SqlDbType.Int, bodyTypeId);
                AddParameter(cmd, "@PerformanceTypeId", SqlDbType.Int, performanceTypeId);
                AddParameter(cmd, "@PrimaryUseTypeId", SqlDbType.Int, primaryUseTypeId);
                AddParameter(cmd, "@LicensePlate", SqlDbType.VarChar, licensePlate);
                AddParameter(cmd, "@OneWayMiles", SqlDbType.Int, oneWayMiles);
                AddParameter(cmd, "@AnnualMileage", SqlDbType.Int, annualMileage);
                AddParameter(cmd, "@OdometerReading", SqlDbType.Int, odometerReading);
                AddParameter(cmd, "@DaysCommuting", SqlDbType.Int, daysCommuting);
                AddParameter(cmd, "@Color", SqlDbType.VarChar, color);
                AddParameter(cmd, "@GaragingAddress", SqlDbType.Int, garagingAddress);
                AddParameter(cmd, "@CommutingAddress", SqlDbType.Int, commutingAddress);
                AddParameter(cmd, "@VerifiedHash", SqlDbType.VarChar, verifiedHash);
                AddParameter(cmd, "@IsSalvaged", SqlDbType.Bit, isSalvaged);
                AddParameter(cmd, "@IsFlooded", SqlDbType.Bit, isFlooded);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@LossDisposition", SqlDbType.VarChar, lossDisposition);
                AddParameter(cmd, "@AssignedDriver", SqlDbType.Int, assignedDriver);
                AddParameter(cmd, "@Cylinders", SqlDbType.Int, cylinders);
                AddParameter(cmd, "@AntiTheftTypeId", SqlDbType.Int, antiTheftTypeId);
                AddParameter(cmd, "@CostNewAmount", SqlDbType.Int, costNewAmount);
                AddParameter(cmd, "@ActualCashValue", SqlDbType.Int, actualCashValue);
                AddParameter(cmd, "@StatedValue", SqlDbType.Int, statedValue);
                AddParameter(cmd, "@RestraintTypeId", SqlDbType.Int, restraintTypeId);
                AddParameter(cmd, "@IsGrayMarket", SqlDbType.Bit, isGrayMarket);
                AddParameter(cmd, "@AntiLockBrakes", SqlDbType.Bit, antiLockBrakes);
                AddParameter(cmd, "@IsStolen", SqlDbType.Bit, isStolen);
                AddParameter(cmd, "@IsSevereIssues", SqlDbType.Bit, isSevereIssues);
                AddParameter(cmd, "@IsUsedByOthers", SqlDbType.Bit, isUsedByOthers);
                AddParameter(cmd, "@DaytimeRunningLights", SqlDbType.Bit, daytimeRunningLights);
                AddParameter(cmd, "@HistoryScore", SqlDbType.Int, historyScore);
                AddParameter(cmd, "@OwnershipTypeId", SqlDbType.Int, ownershipTypeId);
                AddParameter(cmd, "@IsFourWheelDrive", SqlDbType.Bit, isFourWheelDrive);
                AddParameter(cmd, "@LicensePlateState", SqlDbType.VarChar, licensePlateState);
                AddParameter(cmd, "@BodyStyle", SqlDbType.VarChar, bodyStyle);
                AddParameter(cmd, "@IsConvertible", SqlDbType.Bit, isConvertible);
                AddParameter(cmd, "@PurchaseDate", SqlDbType.DateTime2, purchaseDate);
                AddParameter(cmd, "@HighRisk", SqlDbType.Bit, highRisk);
                AddParameter(cmd, "@PhysicalDamageSurcharge", SqlDbType.Decimal, physicalDamageSurcharge);
                AddParameter(cmd, "@IsISOOverride", SqlDbType.Bit, isISOOverride);
                // Nothing is returned. Child records such as coverages and symbols are written
                // only by their own methods.
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Entry point of the vehicle branch: each row's vehicle id is the key for
        /// SelectCoveragesByVehicleId, SelectCustomEquipmentByVehicleId,
        /// SelectAdditionalInterestsByVehicleId, SelectVehicleMetaDataByVehicleId and
        /// SelectVehicleSymbolsByVehicleId.
        /// </summary>
        public DataTable SelectVehiclesByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectVehiclesByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// A violation belongs to a driver, so InsertDriver runs first. incidentDate is required
        /// while convictionDate is nullable, so a violation can be written before any conviction
        /// date exists.
        /// </summary>
        public int InsertViolation(int driverId, int sourceId, DateTime incidentDate, DateTime? convictionDate, int dmvPoints, int severityId,
            bool causedBI, bool faultChallenged, bool isDeleted, string uuid, int violationListId, string code, int percentAtFault, bool canChallenge)
        {
            using (var cmd = NewSproc("Portal.InsertViolation"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@SourceId", SqlDbType.Int, sourceId);
                AddParameter(cmd, "@IncidentDate", SqlDbType.DateTime2, incidentDate);
                AddParameter(cmd, "@ConvictionDate", SqlDbType.DateTime2, convictionDate);
                AddParameter(cmd, "@DMVPoints", SqlDbType.Int, dmvPoints);
                AddParameter(cmd, "@SeverityId", SqlDbType.Int, severityId);
                // causedBI, faultChallenged and isDeleted are three adjacent bools, so an
                // out-of-order call compiles.
                AddParameter(cmd, "@CausedBI", SqlDbType.Bit, causedBI);
                AddParameter(cmd, "@FaultChallenged", SqlDbType.Bit, faultChallenged);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@ViolationListId", SqlDbType.Int, violationListId);
                AddParameter(cmd, "@Code", SqlDbType.VarChar, code);
                // percentAtFault is an int, so a share such as 33.3 must be rounded by the caller
                // first.
                AddParameter(cmd, "@PercentAtFault", SqlDbType.Int, percentAtFault);
                AddParameter(cmd, "@CanChallenge", SqlDbType.Bit, canChallenge);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// violationId, driverId and sourceId come first as three adjacent ints; the conviction
        /// date stays nullable on update.
        /// </summary>
        public void UpdateViolation(int violationId, int driverId, int sourceId, DateTime incidentDate, DateTime? convictionDate, int dmvPoints,
            int severityId, bool causedBI, bool faultChallenged, bool isDeleted, string uuid, int violationListId, string code, int percentAtFault,
            bool canChallenge)
        {
            using (var cmd = NewSproc("Portal.UpdateViolation"))
            {
                AddParameter(cmd, "@ViolationId", SqlDbType.Int, violationId);
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@SourceId", SqlDbType.Int, sourceId);
                AddParameter(cmd, "@IncidentDate", SqlDbType.DateTime2, incidentDate);
                AddParameter(cmd, "@ConvictionDate", SqlDbType.DateTime2, convictionDate);
                AddParameter(cmd, "@DMVPoints", SqlDbType.Int, dmvPoints);
                AddParameter(cmd, "@SeverityId", SqlDbType.Int, severityId);
                AddParameter(cmd, "@CausedBI", SqlDbType.Bit, causedBI);
                AddParameter(cmd, "@FaultChallenged", SqlDbType.Bit, faultChallenged);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@Uuid", SqlDbType.VarChar, uuid);
                AddParameter(cmd, "@ViolationListId", SqlDbType.Int, violationListId);
                AddParameter(cmd, "@Code", SqlDbType.VarChar, code);
                AddParameter(cmd, "@PercentAtFault", SqlDbType.Int, percentAtFault);
                AddParameter(cmd, "@CanChallenge", SqlDbType.Bit, canChallenge);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads by driver id, with the deleted flag. Additional drivers' violations have their own
        /// read, SelectAdditionalDriverViolationsByDriverId.
        /// </summary>
        public DataTable SelectViolationsByDriverId(int driverId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectViolationsByDriverId"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Like InsertQuote, this takes no isDeleted argument, and SelectEFTAccountByQuoteId sends
        /// no deleted flag, so this record has no deleted flag at this layer. Bank and card fields
        /// travel together in one call, each sent as given.
        /// </summary>
        public int InsertEFTAccount(int quoteId, string nameOnAccount, string routingNumber, string accountNumber, string token,
            string ccLastFourDigits, string ccExpirationDate, string cardType)
        {
            using (var cmd = NewSproc("Portal.InsertEFTAccount"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@NameOnAccount", SqlDbType.VarChar, nameOnAccount);
                AddParameter(cmd, "@RoutingNumber", SqlDbType.VarChar, routingNumber);
                AddParameter(cmd, "@AccountNumber", SqlDbType.VarChar, accountNumber);
                AddParameter(cmd, "@Token", SqlDbType.VarChar, token);
                AddParameter(cmd, "@CCLastFourDigits", SqlDbType.VarChar, ccLastFourDigits);
                // ccExpirationDate is a string, not a date, so its format is whatever the caller
                // passes.
                AddParameter(cmd, "@CCExpirationDate", SqlDbType.VarChar, ccExpirationDate);
                AddParameter(cmd, "@CardType", SqlDbType.VarChar, cardType);
                return ExecuteScalar<int>(cmd);
            }
        }

        public void UpdateEFTAccount(int bankAccountId, int quoteId, string nameOnAccount, string routingNumber, string accountNumber, string token,
            string ccLastFourDigits, string ccExpirationDate, string cardType)
        {
            using (var cmd = NewSproc("Portal.UpdateEFTAccount"))
            {
                AddParameter(cmd, "@BankAccountId", SqlDbType.Int, bankAccountId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@NameOnAccount", SqlDbType.VarChar, nameOnAccount);
                AddParameter(cmd, "@RoutingNumber", SqlDbType.VarChar, routingNumber);
                AddParameter(cmd, "@AccountNumber", SqlDbType.VarChar, accountNumber);
                AddParameter(cmd, "@Token", SqlDbType.VarChar, token);
                AddParameter(cmd, "@CCLastFourDigits", SqlDbType.VarChar, ccLastFourDigits);
                AddParameter(cmd, "@CCExpirationDate", SqlDbType.VarChar, ccExpirationDate);
                AddParameter(cmd, "@CardType", SqlDbType.VarChar, cardType);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads by quote id with no deleted flag. The result is a DataTable, so nothing here rules
        /// out more than one account row.
        /// </summary>
        public DataTable SelectEFTAccountByQuoteId(int quoteId)
        {
            using (var cmd = NewSproc("Portal.SelectEFTAccountByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// isDeleted comes second here, straight after quoteId, unlike most inserts, where it sits
        /// later. biLimit and pdLimit are text, not amounts, and lapseDays is a whole number of
        /// days.
        /// </summary>
        public int InsertPriorInsurance(int quoteId, bool isDeleted, string carrierName, int lapseDays, DateTime expirationDate, string biLimit,
            string pdLimit)
        {
            using (var cmd = NewSproc("Portal.InsertPriorInsurance"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@CarrierName", SqlDbType.VarChar, carrierName);
                AddParameter(cmd, "@LapseDays", SqlDbType.Int, lapseDays);
                // expirationDate cannot be null, so a prior policy with no known expiry still has
                // to send a date.
                AddParameter(cmd, "@ExpirationDate", SqlDbType.DateTime2, expirationDate);
                AddParameter(cmd, "@BiLimit", SqlDbType.VarChar, biLimit);
                AddParameter(cmd, "@PdLimit", SqlDbType.VarChar, pdLimit);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// priorInsuranceId and quoteId come first as adjacent ints, followed by the isDeleted
        /// flag.
        /// </summary>
        public void UpdatePriorInsurance(int priorInsuranceId, int quoteId, bool isDeleted, string carrierName, int lapseDays, DateTime expirationDate,
            string biLimit, string pdLimit)
        {
            using (var cmd = NewSproc("Portal.UpdatePriorInsurance"))
            {
                AddParameter(cmd, "@PriorInsuranceId", SqlDbType.Int, priorInsuranceId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@CarrierName", SqlDbType.VarChar, carrierName);
                AddParameter(cmd, "@LapseDays", SqlDbType.Int, lapseDays);
                AddParameter(cmd, "@ExpirationDate", SqlDbType.DateTime2, expirationDate);
                AddParameter(cmd, "@BiLimit", SqlDbType.VarChar, biLimit);
                AddParameter(cmd, "@PdLimit", SqlDbType.VarChar, pdLimit);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a quote's prior insurance rows, with the deleted flag.
        /// </summary>
        public DataTable SelectPriorInsuranceByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectPriorInsuranceByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Written under a policyId, but SelectPolicyMetaDataByQuoteId reads by quote id, so
        /// reading back uses a different key from the one written. dataName and dataValue are text,
        /// so a number stored here comes back as a string.
        /// </summary>
        public int InsertPolicyMetaData(int policyId, string dataName, string dataValue, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertPolicyMetaData"))
            {
                AddParameter(cmd, "@PolicyId", SqlDbType.Int, policyId);
                AddParameter(cmd, "@DataName", SqlDbType.VarChar, dataName);
                AddParameter(cmd, "@DataValue", SqlDbType.VarChar, dataValue);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// policyMetaDataId and policyId come first as adjacent ints; name, value and flag are sent
        /// again.
        /// </summary>
        public void UpdatePolicyMetaData(int policyMetaDataId, int policyId, string dataName, string dataValue, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdatePolicyMetaData"))
            {
                AddParameter(cmd, "@PolicyMetaDataId", SqlDbType.Int, policyMetaDataId);
                AddParameter(cmd, "@PolicyId", SqlDbType.Int, policyId);
                AddParameter(cmd, "@DataName", SqlDbType.VarChar, dataName);
                AddParameter(cmd, "@DataValue", SqlDbType.VarChar, dataValue);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// The key is a quote id, although the insert and update carry a policy id; the quote's own
        /// write methods take a policyId argument as well.
        /// </summary>
        public DataTable SelectPolicyMetaDataByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectPolicyMetaDataByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Name/value text pairs per driver, written under the id that InsertDriver returned;
        /// nothing here checks for a repeated dataName on the same driver.
        /// </summary>
        public int InsertDriverMetaData(int driverId, string dataName, string dataValue, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertDriverMetaData"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@DataName", SqlDbType.VarChar, dataName);
                AddParameter(cmd, "@DataValue", SqlDbType.VarChar, dataValue);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// driverMetaDataId and driverId come first as adjacent ints.
        /// </summary>
        public void UpdateDriverMetaData(int driverMetaDataId, int driverId, string dataName, string dataValue, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateDriverMetaData"))
            {
                AddParameter(cmd, "@DriverMetaDataId", SqlDbType.Int, driverMetaDataId);
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@DataName", SqlDbType.VarChar, dataName);
                AddParameter(cmd, "@DataValue", SqlDbType.VarChar, dataValue);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a driver's name/value pairs, with the deleted flag; values come back as text.
        /// </summary>
        public DataTable SelectDriverMetaDataByDriverId(int driverId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectDriverMetaDataByDriverId"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Name/value text pairs per vehicle, written under the id that InsertVehicle returned;
        /// repeated names are not checked here.
        /// </summary>
        public int InsertVehicleMetaData(int vehicleId, string dataName, string dataValue, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertVehicleMetaData"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@DataName", SqlDbType.VarChar, dataName);
                AddParameter(cmd, "@DataValue", SqlDbType.VarChar, dataValue);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// vehicleMetaDataId and vehicleId come first as adjacent ints.
        /// </summary>
        public void UpdateVehicleMetaData(int vehicleMetaDataId, int vehicleId, string dataName, string dataValue, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateVehicleMetaData"))
            {
                AddParameter(cmd, "@VehicleMetaDataId", SqlDbType.Int, vehicleMetaDataId);
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@DataName", SqlDbType.VarChar, dataName);
                AddParameter(cmd, "@DataValue", SqlDbType.VarChar, dataValue);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a vehicle's name/value pairs, with the deleted flag.
        /// </summary>
        public DataTable SelectVehicleMetaDataByVehicleId(int vehicleId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectVehicleMetaDataByVehicleId"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Written under quoteId, while SelectDocumentsByPolicyId reads by policy id. createdDate
        /// is supplied by the caller, not taken from a clock here.
        /// </summary>
        public int InsertPolicyDocuments(int quoteId, string name, DateTime createdDate, string printStatus, string language, bool isViewed,
            bool isElectronicDocumentDisplay, string businessPurpose, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertPolicyDocuments"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@Name", SqlDbType.VarChar, name);
                AddParameter(cmd, "@CreatedDate", SqlDbType.DateTime2, createdDate);
                AddParameter(cmd, "@PrintStatus", SqlDbType.VarChar, printStatus);
                AddParameter(cmd, "@Language", SqlDbType.VarChar, language);
                AddParameter(cmd, "@IsViewed", SqlDbType.Bit, isViewed);
                AddParameter(cmd, "@IsElectronicDocumentDisplay", SqlDbType.Bit, isElectronicDocumentDisplay);
                AddParameter(cmd, "@BusinessPurpose", SqlDbType.VarChar, businessPurpose);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        public void UpdatePolicyDocuments(int documentId, int quoteId, string name, DateTime createdDate, string printStatus, string language,
            bool isViewed, bool isElectronicDocumentDisplay, string businessPurpose, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdatePolicyDocuments"))
            {
                AddParameter(cmd, "@DocumentId", SqlDbType.Int, documentId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@Name", SqlDbType.VarChar, name);
                AddParameter(cmd, "@CreatedDate", SqlDbType.DateTime2, createdDate);
                AddParameter(cmd, "@PrintStatus", SqlDbType.VarChar, printStatus);
                AddParameter(cmd, "@Language", SqlDbType.VarChar, language);
                AddParameter(cmd, "@IsViewed", SqlDbType.Bit, isViewed);
                AddParameter(cmd, "@IsElectronicDocumentDisplay", SqlDbType.Bit, isElectronicDocumentDisplay);
                AddParameter(cmd, "@BusinessPurpose", SqlDbType.VarChar, businessPurpose);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// The key is a policy id, not the quote id that documents were written under.
        /// </summary>
        public DataTable SelectDocumentsByPolicyId(int policyId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectDocumentsByPolicyId"))
            {
                AddParameter(cmd, "@PolicyId", SqlDbType.Int, policyId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// fileSize is a long sent as BigInt, both 64-bit, so a size above int.MaxValue
        /// (2,147,483,647 bytes) goes through. url is text and is not checked here.
        /// </summary>
        public int InsertPolicyAttachments(int quoteId, string fileName, long fileSize, string url, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertPolicyAttachments"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@FileName", SqlDbType.VarChar, fileName);
                AddParameter(cmd, "@FileSize", SqlDbType.BigInt, fileSize);
                AddParameter(cmd, "@Url", SqlDbType.VarChar, url);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// attachmentId and quoteId come first as adjacent ints; fileSize stays a long on update.
        /// </summary>
        public void UpdatePolicyAttachments(int attachmentId, int quoteId, string fileName, long fileSize, string url, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdatePolicyAttachments"))
            {
                AddParameter(cmd, "@AttachmentId", SqlDbType.Int, attachmentId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@FileName", SqlDbType.VarChar, fileName);
                AddParameter(cmd, "@FileSize", SqlDbType.BigInt, fileSize);
                AddParameter(cmd, "@Url", SqlDbType.VarChar, url);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a quote's attachment rows, with the deleted flag; the files behind the urls are
        /// not fetched here.
        /// </summary>
        public DataTable SelectPolicyAttachmentsByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectPolicyAttachmentsByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// approvedBy is an int, unlike clearedBy on underwriting flags, which is text.
        /// dateApproved cannot be null even when isApproved is false. scope and subjectId are plain
        /// ints passed through.
        /// </summary>
        public int InsertValidation(int quoteId, int scope, int subjectId, bool isApproved, DateTime dateApproved, int approvedBy, string ruleName,
            string errorMessage, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertValidation"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@Scope", SqlDbType.Int, scope);
                AddParameter(cmd, "@SubjectId", SqlDbType.Int, subjectId);
                AddParameter(cmd, "@IsApproved", SqlDbType.Bit, isApproved);
                AddParameter(cmd, "@DateApproved", SqlDbType.DateTime2, dateApproved);
                AddParameter(cmd, "@ApprovedBy", SqlDbType.Int, approvedBy);
                AddParameter(cmd, "@RuleName", SqlDbType.VarChar, ruleName);
                AddParameter(cmd, "@ErrorMessage", SqlDbType.VarChar, errorMessage);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// validationId, quoteId, scope and subjectId come first as four adjacent ints, so a
        /// positional slip among them compiles.
        /// </summary>
        public void UpdateValidation(int validationId, int quoteId, int scope, int subjectId, bool isApproved, DateTime dateApproved, int approvedBy,
            string ruleName, string errorMessage, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateValidation"))
            {
                AddParameter(cmd, "@ValidationId", SqlDbType.Int, validationId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@Scope", SqlDbType.Int, scope);
                AddParameter(cmd, "@SubjectId", SqlDbType.Int, subjectId);
                AddParameter(cmd, "@IsApproved", SqlDbType.Bit, isApproved);
                AddParameter(cmd, "@DateApproved", SqlDbType.DateTime2, dateApproved);
                AddParameter(cmd, "@ApprovedBy", SqlDbType.Int, approvedBy);
                AddParameter(cmd, "@RuleName", SqlDbType.VarChar, ruleName);
                AddParameter(cmd, "@ErrorMessage", SqlDbType.VarChar, errorMessage);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a quote's validation rows, with the deleted flag.
        /// </summary>
        public DataTable SelectValidationsByQuoteId(int quoteId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectValidationsByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// damageEstimate is an int, so an estimate such as 850.50 must become a whole number
        /// before the call.
        /// </summary>
        public int InsertExistingDamage(int vehicleId, int damageEstimate, string damageDescription, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertExistingDamage"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@DamageEstimate", SqlDbType.Int, damageEstimate);
                AddParameter(cmd, "@DamageDescription", SqlDbType.VarChar, damageDescription);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// existingDamageId, vehicleId and damageEstimate are three adjacent ints.
        /// </summary>
        public void UpdateExistingDamage(int existingDamageId, int vehicleId, int damageEstimate, string damageDescription, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateExistingDamage"))
            {
                AddParameter(cmd, "@ExistingDamageId", SqlDbType.Int, existingDamageId);
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@DamageEstimate", SqlDbType.Int, damageEstimate);
                AddParameter(cmd, "@DamageDescription", SqlDbType.VarChar, damageDescription);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads one record by its own id, the value InsertExistingDamage returns, and sends no
        /// deleted flag.
        /// </summary>
        public DataTable SelectExistingDamageByExistingDamageId(int existingDamageId)
        {
            using (var cmd = NewSproc("Portal.SelectExistingDamageByExistingDamageId"))
            {
                AddParameter(cmd, "@ExistingDamageId", SqlDbType.Int, existingDamageId);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// Additional drivers take their ids from the drivers' sequence, so a licence found by
        /// SelectLicenseByDriverId belongs to one driver only.
        /// </summary>
        public int InsertAdditionalDriver(int quoteId, string firstName, string lastName, string action, string match, bool isDeleted,
            DateTime dateOfBirth)
        {
            using (var cmd = NewSproc("Portal.InsertAdditionalDriver"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@FirstName", SqlDbType.VarChar, firstName);
                AddParameter(cmd, "@LastName", SqlDbType.VarChar, lastName);
                // action and match are free text passed through unchanged. dateOfBirth below
                // cannot be null, so each additional driver sends some date.
                AddParameter(cmd, "@Action", SqlDbType.VarChar, action);
                AddParameter(cmd, "@Match", SqlDbType.VarChar, match);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@DateOfBirth", SqlDbType.DateTime2, dateOfBirth);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// additionalDriverId and quoteId come first as adjacent ints, and all six fields are sent
        /// again.
        /// </summary>
        public void UpdateAdditionalDriver(int additionalDriverId, int quoteId, string firstName, string lastName, string action, string match,
            bool isDeleted, DateTime dateOfBirth)
        {
            using (var cmd = NewSproc("Portal.UpdateAdditionalDriver"))
            {
                AddParameter(cmd, "@AdditionalDriverId", SqlDbType.Int, additionalDriverId);
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@FirstName", SqlDbType.VarChar, firstName);
                AddParameter(cmd, "@LastName", SqlDbType.VarChar, lastName);
                AddParameter(cmd, "@Action", SqlDbType.VarChar, action);
                AddParameter(cmd, "@Match", SqlDbType.VarChar, match);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@DateOfBirth", SqlDbType.DateTime2, dateOfBirth);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads by quote id and sends no deleted flag, although additional drivers carry one.
        /// </summary>
        public DataTable SelectAdditionalDriversByQuoteId(int quoteId)
        {
            using (var cmd = NewSproc("Portal.SelectAdditionalDriversByQuoteId"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// A lighter record than InsertViolation: only dates, source, deleted flag and list id,
        /// with no points, severity, fault fields, code or uuid.
        /// </summary>
        public int InsertAdditionalDriverViolation(int driverId, int sourceId, DateTime incidentDate, DateTime? convictionDate, bool isDeleted,
            int violationListId)
        {
            using (var cmd = NewSproc("Portal.InsertAdditionalDriverViolation"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@SourceId", SqlDbType.Int, sourceId);
                AddParameter(cmd, "@IncidentDate", SqlDbType.DateTime2, incidentDate);
                AddParameter(cmd, "@ConvictionDate", SqlDbType.DateTime2, convictionDate);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@ViolationListId", SqlDbType.Int, violationListId);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// violationId, driverId and sourceId come first as three adjacent ints; the conviction
        /// date stays nullable.
        /// </summary>
        public void UpdateAdditionalDriverViolation(int violationId, int driverId, int sourceId, DateTime incidentDate, DateTime? convictionDate,
            bool isDeleted, int violationListId)
        {
            using (var cmd = NewSproc("Portal.UpdateAdditionalDriverViolation"))
            {
                AddParameter(cmd, "@ViolationId", SqlDbType.Int, violationId);
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                AddParameter(cmd, "@SourceId", SqlDbType.Int, sourceId);
                AddParameter(cmd, "@IncidentDate", SqlDbType.DateTime2, incidentDate);
                AddParameter(cmd, "@ConvictionDate", SqlDbType.DateTime2, convictionDate);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                AddParameter(cmd, "@ViolationListId", SqlDbType.Int, violationListId);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads by driver id and sends no deleted flag.
        /// </summary>
        public DataTable SelectAdditionalDriverViolationsByDriverId(int driverId)
        {
            using (var cmd = NewSproc("Portal.SelectAdditionalDriverViolationsByDriverId"))
            {
                AddParameter(cmd, "@DriverId", SqlDbType.Int, driverId);
                return FillTable(cmd);
            }
        }

        /// <summary>
        /// vehicleSymbolTypeId is an int, while VehicleSymbol.VehicleSymbolTypeId is the
        /// VehicleSymbolType enum, so callers cast between them. Nothing here checks for a second
        /// symbol of the same type on one vehicle.
        /// </summary>
        public int InsertVehicleSymbol(int vehicleId, int vehicleSymbolTypeId, string value, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.InsertVehicleSymbol"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@VehicleSymbolTypeId", SqlDbType.Int, vehicleSymbolTypeId);
                AddParameter(cmd, "@Value", SqlDbType.VarChar, value);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                return ExecuteScalar<int>(cmd);
            }
        }

        /// <summary>
        /// The argument order differs from InsertVehicleSymbol: here the type id comes before
        /// vehicleId, while there it comes after. Both are ints, so reusing the insert's order
        /// compiles with the two swapped.
        /// </summary>
        public void UpdateVehicleSymbol(int vehicleSymbolId, int vehicleSymbolTypeId, int vehicleId, string value, bool isDeleted)
        {
            using (var cmd = NewSproc("Portal.UpdateVehicleSymbol"))
            {
                AddParameter(cmd, "@VehicleSymbolId", SqlDbType.Int, vehicleSymbolId);
                AddParameter(cmd, "@VehicleSymbolTypeId", SqlDbType.Int, vehicleSymbolTypeId);
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@Value", SqlDbType.VarChar, value);
                AddParameter(cmd, "@IsDeleted", SqlDbType.Bit, isDeleted);
                ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Reads a vehicle's symbols by vehicle id, with the deleted flag.
        /// </summary>
        public DataTable SelectVehicleSymbolsByVehicleId(int vehicleId, bool showDeleted = false)
        {
            using (var cmd = NewSproc("Portal.SelectVehicleSymbolsByVehicleId"))
            {
                AddParameter(cmd, "@VehicleId", SqlDbType.Int, vehicleId);
                AddParameter(cmd, "@ShowDeleted", SqlDbType.Bit, showDeleted);
                return FillTable(cmd);
            }
        }
    }
}
