/*
 * Declares lookup reads that return DataTable, most of them scoped by programId, in parallel with
 * the List<object> members of ILookupPersistence. GetCarriers, GetMVRStatuses, GetPayeeList,
 * GetPrograms, GetProgramVersions, GetReportSources, GetReportStatuses, GetReportTypes,
 * GetQuoteStatuses, GetQuotingScopes and GetISOBodyStyleMappings take no argument.
 */
using System.Data;

namespace CysaRio.Framework.Providers
{
    public interface ILookupDataProvder
    {
        DataTable GetAdditionalInterestTypes(int programId);

        DataTable GetBodyTypes(int programId);

        DataTable GetCarriers();

        DataTable GetCoverageCodes(int programId);

        DataTable GetCoverageLimits(int programId);

        DataTable GetDocumentOptions(int programId);

        DataTable GetFeeList(int programId);

        DataTable GetInsuredRelationships(int programId);

        DataTable GetInsuredTypes(int programId);

        DataTable GetLicenseStatuses(int programId);

        DataTable GetLicenseTypes(int programId);

        DataTable GetMaritalStatuses(int programId);

        DataTable GetModifierTypes(int programId);

        DataTable GetMVRStatuses();

        DataTable GetOccupationalStatuses(int programId);

        DataTable GetPayeeList();

        DataTable GetPaymentPlans(int programId);

        DataTable GetPerformanceTypes(int programId);

        DataTable GetPolicyStatuses(int programId);

        DataTable GetPrimaryUseTypes(int programId);

        DataTable GetPrograms();

        DataTable GetProgramVersions();

        DataTable GetRestraintTypes(int programId);

        DataTable GetReportSources();

        DataTable GetReportStatuses();

        DataTable GetReportTypes();

        /// <summary>
        /// No similarly named member exists on ILookupPersistence.
        /// </summary>
        DataTable GetQuoteStatuses();

        /// <summary>
        /// Named GetUnderwritingQuestions on ILookupPersistence.
        /// </summary>
        DataTable GetUnderwritingQuestionList(int programId);

        /// <summary>
        /// Named GetScopes on ILookupPersistence.
        /// </summary>
        DataTable GetQuotingScopes();

        DataTable GetViolations(int programId);

        DataTable GetOwnershipTypes(int programId);

        DataTable GetViolationRuleProperties(int programId);

        DataTable GetISOBodyStyleMappings();
    }
}
