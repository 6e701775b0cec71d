/*
 * Defines the enums for payment methods, quote status and type, quoting scope, vehicle symbol
 * types, violation severity and violation source.
 */
namespace CysaRio.Framework.Enums
    {
    using System.ComponentModel;

    /// <summary>
    /// Members start at 1, so default(PaymentMethods) is 0 and matches no named member.
    /// </summary>
    public enum PaymentMethods
        {
        CreditCard = 1,
        ECheck = 2,
        AgencyTransfer = 3
    }

    /// <summary>
    /// Quote is 0, so a default QuoteStatus reads as Quote.
    /// </summary>
    public enum QuoteStatus
    {
        Quote = 0,
        Pending = 1,
        InForce = 2
    }

    public enum QuoteType
    {
        NewBusiness = 1,
        Endorsement = 2,
        Renewal = 3
    }

    public enum QuotingScope
    {
        Quote = 1,
        Drivers = 2,
        Vehicle = 3
    }

    /// <summary>
    /// Each bridged member equals its plain counterpart plus 4; for example, Collision is 2 and
    /// BridgedCollision is 6.
    /// </summary>
    public enum VehicleSymbolType
    {
        /// <summary>
        /// Comprehensive
        /// </summary>
        Comprehensive = 1,

        /// <summary>
        /// Collision
        /// </summary>
        Collision = 2,

        /// <summary>
        /// Liability
        /// </summary>
        Liability = 3,

        /// <summary>
        /// New cost
        /// </summary>
        CostNew = 4,

        /// <summary>
        /// Comprehensive_Bridged
        /// </summary>
        BridgedComprehensive = 5,

        /// <summary>
        /// Collision_Bridged
        /// </summary>
        BridgedCollision = 6,

        /// <summary>
        /// Liability_Bridged
        /// </summary>
        BridgedLiability = 7,

        /// <summary>
        /// Cost new_Bridged
        /// </summary>
        BridgedCostNew = 8
    }

    /// <summary>
    /// Each member carries a short code in a DescriptionAttribute, which is read through
    /// reflection. Unknown is 0 with an empty code, so a default value yields an empty description.
    /// </summary>
    public enum ViolationSeverity
    {
        [Description("")]
        Unknown = 0,

        [Description("M")]
        Minor = 1,

        [Description("MA")]
        Major = 2,

        [Description("I")]
        Intermediate = 3,

        [Description("ABI")]
        AccidentBI = 4,

        [Description("APD")]
        AccidentPD = 5,

        [Description("ANF")]
        AccidentNF = 6,

        [Description("X")]
        Unacceptable = 7,

        [Description("0")]
        NonChargeable = 8,

        [Description("AD")]
        Alcohol = 9,

        [Description("S")]
        Speeding = 10
    }

    /// <summary>
    /// Reported is 0, so an unset ViolationSource reads as Reported.
    /// </summary>
    public enum ViolationSource
    {
        Reported = 0,
        MVR = 1,
        CLUE = 2
    }
}
