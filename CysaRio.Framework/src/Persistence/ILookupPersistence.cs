/*
 * Declares reads of reference lists, each returned as a List<object>, so callers must cast the
 * elements themselves. Most members take a programId to scope the list to one program.
 * GetCarriers, GetMVRStatusTypes, GetPayeeList, GetPrograms, GetProgramVersions, GetReportSources,
 * GetReportStatuses, GetReportTypes, GetScopes and GetISOBodyStyleMappings take no argument. Most
 * members share a name with a DataTable-returning member of ILookupDataProvder.
 */
using System.Collections.Generic;

namespace CysaRio.Framework.Persistence
{
    public interface ILookupPersistence
    {
        List<object> GetAdditionalInterestTypes(int programId);

        List<object> GetBodyTypes(int programId);

        List<object> GetCarriers();

        List<object> GetCoverageCodes(int programId);

        List<object> GetCoverageLimits(int programId);

        List<object> GetDocumentOptions(int programId);

        List<object> GetFeeList(int programId);

        List<object> GetInsuredRelationships(int programId);

        List<object> GetInsuredTypes(int programId);

        List<object> GetLicenseStatuses(int programId);

        List<object> GetLicenseTypes(int programId);

        List<object> GetMaritalStatuses(int programId);

        List<object> GetModifierTypes(int programId);

        /// <summary>
        /// GetMVRStatusTypes here matches GetMVRStatuses on ILookupDataProvder.
        /// </summary>
        List<object> GetMVRStatusTypes();

        List<object> GetOccupationalStatuses(int programId);

        List<object> GetPayeeList();

        List<object> GetPaymentPlans(int programId);

        List<object> GetPerformanceTypes(int programId);

        List<object> GetPolicyStatuses(int programId);

        List<object> GetPrimaryUseTypes(int programId);

        List<object> GetPrograms();

        List<object> GetProgramVersions();

        List<object> GetRestraintTypes(int programId);

        List<object> GetReportSources();

        List<object> GetReportStatuses();

        List<object> GetReportTypes();

        /// <summary>
        /// On ILookupDataProvder the similarly named member is GetUnderwritingQuestionList.
        /// </summary>
        List<object> GetUnderwritingQuestions(int programId);

        /// <summary>
        /// On ILookupDataProvder the similarly named member is GetQuotingScopes.
        /// </summary>
        List<object> GetScopes();

        List<object> GetViolations(int programId);

        List<object> GetOwnershipTypes(int programId);

        List<object> GetViolationRuleProperties(int programId);

        List<object> GetISOBodyStyleMappings();
    }
}
