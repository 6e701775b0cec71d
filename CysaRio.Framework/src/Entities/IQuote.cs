/*
 * Serves as the root of a quote or policy. Ids, statuses, dates, agency and producer codes and
 * policy numbers sit beside one payment plan, one bank account and one prior insurance. It also
 * holds lists of drivers, vehicles, insureds, locations, coverages, modifiers, flags, questions,
 * claims, reports, documents, attachments, validations and metadata. Child entities such as
 * IDriver, IVehicle and IPaymentPlan point back through their own int QuoteId rather than a
 * reference, and nothing in these interfaces keeps the two sides in agreement.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    public interface IQuote
    {
        int QuoteId { get; set; }
        int QuoteTypeId { get; set; }
        string BinderNumber { get; set; }
        int QuoteStatusId { get; set; }
        /// <summary>
        /// Effective, cancel and expiration dates are DateTimeOffset, while DateAdded and
        /// LastModified are plain DateTime.
        /// </summary>
        DateTimeOffset EffectiveDate { get; set; }
        DateTimeOffset TransactionEffectiveDate { get; set; }
        int WorkflowId { get; set; }
        int ProgramId { get; set; }
        int ProgramVersionId { get; set; }
        int Term { get; set; }
        string InputBy { get; set; }
        int DocumentOptionId { get; set; }
        /// <summary>
        /// GaragingAddress and MailingAddress are int ids, not IAddressable objects as in the
        /// Locations list.
        /// </summary>
        int GaragingAddress { get; set; }
        int MailingAddress { get; set; }
        bool IsMotorClub { get; set; }
        string RemoteAddress { get; set; }
        int PaymentLogId { get; set; }
        int AgencyId { get; set; }
        string RequestId { get; set; }
        bool OptIn { get; set; }
        /// <summary>
        /// DateSubmitted is the only nullable date on the quote.
        /// </summary>
        DateTimeOffset? DateSubmitted { get; set; }
        int AgentId { get; set; }
        string ProducerCode { get; set; }
        string AgencyCode { get; set; }
        string AgencyOfficeCode { get; set; }
        string PolicyNumber { get; set; }
        int PolicyId { get; set; }
        int PolicyStatusId { get; set; }
        int RenewalNumber { get; set; }
        string TransactionReason { get; set; }
        bool IsRated { get; set; }
        DateTimeOffset CancelDate { get; set; }
        DateTimeOffset PolicyExpirationDate { get; set; }
        int DiamondId { get; set; }
        int DiamondPolicyImageNumber { get; set; }
        int DiamondVersionId { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        IPaymentPlan PaymentPlan { get; set; }
        IBankAccount EFTBankAccount { get; set; }
        IPriorInsurance PriorInsurance { get; set; }
        List<ICoverage> Coverages { get; set; }
        List<IDriver> Drivers { get; set; }
        List<IInsured> Insureds { get; set; }
        List<ILocation> Locations { get; set; }
        List<IModifier> Modifiers { get; set; }
        List<IUnderwritingFlag> UnderwritingFlags { get; set; }
        List<IVehicle> Vehicles { get; set; }
        List<IUnderwritingQuestion> UnderwritingQuestions { get; set; }
        List<IClaim> Claims { get; set; }
        List<IThirdPartyReport> Reports { get; set; }
        List<IDocument> Documents { get; set; }
        List<IMetaData> MetaData { get; set; }
        List<IAttachment> Attachments { get; set; }
        List<IValidation> Validations { get; set; }
        List<IAdditionalDriver> PossibleAdditionalDrivers { get; set; }
        bool PermissiveUse { get; set; }
        /// <summary>
        /// Computed end of term from EffectiveDate and Term; PolicyExpirationDate is stored
        /// separately.
        /// </summary>
        DateTimeOffset ExpirationDate();
    }
}
