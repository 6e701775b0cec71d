/*
 * Serves lookup lists as lists of dynamic rows, some per program and some global, with a cache in
 * front of an ILookupDataProvder that is resolved from the service locator on first use. Each
 * public getter names a cache identifier and passes the matching provider method to one of two
 * PullInternalData overloads. The per-program overload keys the cache by identifier and program
 * id, and it falls back to program 0 when the provider returns null for the requested program. The
 * global overload keys by the identifier alone. Tables fetched from the provider are cached with
 * Minutes as their lifetime before being turned into row lists.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CysaRio.Framework;
using CysaRio.Framework.Providers;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using System;

namespace CysaRio.CoreLogic.Persistence
{
    public class LookupPersistence : AbstractPersistence, ILookupPersistence
    {
        /// <summary>
        /// This is the program id used for the shared fallback list when a specific program has no
        /// table, and its entries are cached under keys ending in _0.
        /// </summary>
        private static readonly int defaultProgramId = 0;

        private IServiceLocator _locator;

        private ILookupDataProvder _layer;

        public override string CacheKey
        {
            get
            {
                return "FAD7164E-17DB-41FF-B2BE-895BF73C608F";
            }
        }

        /// <summary>
        /// This value is passed as the lifetime on every ToCache call below.
        /// </summary>
        public override int Minutes
        {
            get
            {
                return 30;
            }
        }

        public IServiceLocator Locator
        {
            get
            {
                if (_locator == null)
                    _locator = ServiceLocator.Instance();

                return _locator;
            }
        }

        /// <summary>
        /// Each getter reads Layer to bind its method group before PullInternalData runs, so the
        /// provider is resolved even when the answer then comes from the cache.
        /// </summary>
        public ILookupDataProvder Layer
        {
            get
            {
                if (_layer == null)
                    _layer = Locator.GetService<ILookupDataProvder>();

                return _layer;
            }
        }

        public LookupPersistence()
        {

        }

        /// <summary>
        /// Take identifier FeeList and program 7: the method looks up FeeList_7, and on a miss it
        /// calls the provider with 7 and caches a non-null table under FeeList_7. Only a null table
        /// triggers the fallback; an empty non-null table is cached and returned as an empty list.
        /// The fallback table is stored only under FeeList_0, so a later call for program 7 asks
        /// the provider for 7 again before reusing FeeList_0.
        /// </summary>
        protected virtual List<dynamic> PullInternalData(string identifier, Func<int, DataTable> function, int programId)
        {
            string cacheKey = identifier + '_' + programId.ToString();

            // A cache hit returns before the provider is called, and the dynamic list is rebuilt
            // from the cached table on every call.
            DataTable cachedTable = cache.FromCache<DataTable>(cacheKey);

            if (cachedTable != null)
                return cachedTable.AsEnumerable().Select(X => X.AsDynamic()).ToList();

            DataTable results = function(programId);

            if (results != null)
                ToCache(cacheKey, results, Minutes);

            else
            {
                // Reusing cacheKey here puts the fallback under identifier_0, for example
                // FeeList_0, and that entry is shared by every program without its own table.
                cacheKey = identifier + '_' + defaultProgramId.ToString();

                cachedTable = cache.FromCache<DataTable>(cacheKey);

                if (cachedTable != null)
                    return cachedTable.AsEnumerable().Select(X => X.AsDynamic()).ToList();

                // If the cache had no _0 entry, the provider is asked for the default program's
                // table.
                results = function(defaultProgramId);

                if (results != null)
                    ToCache(cacheKey, results, Minutes);
            }

            // If the default list is also null, the list comes back empty.
            return (results ?? new DataTable()).AsEnumerable().Select(X => X.AsDynamic()).ToList();
        }

        /// <summary>
        /// This overload serves lists that do not vary by program. The identifier itself is the
        /// cache key and there is no fallback, so a null provider result is not cached and is asked
        /// for again on the next call.
        /// </summary>
        protected virtual List<dynamic> PullInternalData(string identifier, Func<DataTable> function)
        {
            DataTable cachedTable = cache.FromCache<DataTable>(identifier);

            if (cachedTable != null)
                return cachedTable.AsEnumerable().Select(X => X.AsDynamic()).ToList();

            DataTable results = function();

            if (results != null)
                ToCache(identifier, results, Minutes);

            // A null result from the provider comes back as an empty list.
            return (results ?? new DataTable()).AsEnumerable().Select(X => X.AsDynamic()).ToList();
        }

        /// <summary>
        /// The identifier strings are the cache keys. Renaming one leaves entries under the old
        /// name unread, and two getters given the same string would read each other's tables.
        /// </summary>
        public virtual List<dynamic> GetCoverageCodes(int programId)
        {
            return PullInternalData("CoverageCodes", Layer.GetCoverageCodes, programId);
        }

        public virtual List<dynamic> GetCoverageLimits(int programId)
        {
            return PullInternalData("CoverageLimits", Layer.GetCoverageLimits, programId);
        }

        public virtual List<dynamic> GetFeeList(int programId)
        {
            return PullInternalData("FeeList", Layer.GetFeeList, programId);
        }

        public virtual List<dynamic> GetInsuredRelationships(int programId)
        {
            return PullInternalData("InsuredRelationships", Layer.GetInsuredRelationships, programId);
        }

        public virtual List<dynamic> GetInsuredTypes(int programId)
        {
            return PullInternalData("InsuredTypes", Layer.GetInsuredTypes, programId);
        }

        public virtual List<dynamic> GetLicenseStatuses(int programId)
        {
            return PullInternalData("LicenseStatuses", Layer.GetLicenseStatuses, programId);
        }

        public virtual List<dynamic> GetLicenseTypes(int programId)
        {
            return PullInternalData("LicenseTypes", Layer.GetLicenseTypes, programId);
        }

        public virtual List<dynamic> GetMaritalStatuses(int programId)
        {
            return PullInternalData("MaritalStatuses", Layer.GetMaritalStatuses, programId);
        }

        public virtual List<dynamic> GetModifierTypes(int programId)
        {
            return PullInternalData("ModifierTypes", Layer.GetModifierTypes, programId);
        }

        /// <summary>
        /// This global list uses the identifier-only key, so one cached table serves all callers.
        /// </summary>
        public virtual List<dynamic> GetMVRStatusTypes()
        {
            return PullInternalData("MVRStatusTypes", Layer.GetMVRStatuses);
        }

        public virtual List<dynamic> GetOccupationalStatuses(int programId)
        {
            return PullInternalData("OccupationalStatuses", Layer.GetOccupationalStatuses, programId);
        }

        public virtual List<dynamic> GetPayeeList()
        {
            return PullInternalData("PayeeList", Layer.GetPayeeList);
        }

        public virtual List<dynamic> GetPrograms()
        {
            return PullInternalData("Programs", Layer.GetPrograms);
        }

        public virtual List<dynamic> GetProgramVersions()
        {
            return PullInternalData("ProgramVersions", Layer.GetProgramVersions);
        }

        public virtual List<dynamic> GetReportStatuses()
        {
            return PullInternalData("ReportStatuses", Layer.GetReportStatuses);
        }

        public virtual List<dynamic> GetBodyTypes(int programId)
        {
            return PullInternalData("BodyTypes", Layer.GetBodyTypes, programId);
        }

        /// <summary>
        /// The key here is Carrier, not Carriers; as with PaymentPlanList and QuotingScope, the
        /// identifier need not match the method name.
        /// </summary>
        public virtual List<dynamic> GetCarriers()
        {
            return PullInternalData("Carrier", Layer.GetCarriers);
        }

        public virtual List<dynamic> GetPerformanceTypes(int programId)
        {
            return PullInternalData("PerformanceTypes", Layer.GetPerformanceTypes, programId);
        }

        public virtual List<dynamic> GetPrimaryUseTypes(int programId)
        {
            return PullInternalData("PrimaryUseTypes", Layer.GetPrimaryUseTypes, programId);
        }

        public virtual List<dynamic> GetPaymentPlans(int programId)
        {
            return PullInternalData("PaymentPlanList", Layer.GetPaymentPlans, programId);
        }

        public virtual List<dynamic> GetUnderwritingQuestions(int programId)
        {
            return PullInternalData("UnderwritingQuestions", Layer.GetUnderwritingQuestionList, programId);
        }

        public virtual List<dynamic> GetAdditionalInterestTypes(int programId)
        {
            return PullInternalData("AdditionalInterestTypes", Layer.GetAdditionalInterestTypes, programId);
        }

        public virtual List<dynamic> GetReportSources()
        {
            return PullInternalData("ReportSources", Layer.GetReportSources);
        }

        public virtual List<dynamic> GetReportTypes()
        {
            return PullInternalData("ReportTypes", Layer.GetReportTypes);
        }

        public virtual List<dynamic> GetDocumentOptions(int programId)
        {
            return PullInternalData("DocumentOptions", Layer.GetDocumentOptions, programId);
        }

        public virtual List<dynamic> GetScopes()
        {
            return PullInternalData("QuotingScope", Layer.GetQuotingScopes);
        }

        /// <summary>
        /// Unlike the getters above, this one and those after it are not virtual, so a subclass can
        /// change their behaviour only through the PullInternalData overloads they call.
        /// </summary>
        public List<dynamic> GetPolicyStatuses(int programId)
        {
            return PullInternalData("PolicyStatuses", Layer.GetPolicyStatuses, programId);
        }

        public List<dynamic> GetViolations(int programId)
        {
            return PullInternalData("Violations", Layer.GetViolations, programId);
        }

        public List<dynamic> GetOwnershipTypes(int programId)
        {
            return PullInternalData("OwnershipTypes", Layer.GetOwnershipTypes, programId);
        }

        public List<dynamic> GetRestraintTypes(int programId)
        {
            return PullInternalData("RestraintTypes", Layer.GetRestraintTypes, programId);
        }

        public List<dynamic> GetViolationRuleProperties (int programId)
        {
            return PullInternalData("ViolationRuleProperties", Layer.GetViolationRuleProperties, programId);
        }

        public List<dynamic> GetISOBodyStyleMappings()
        {
            return PullInternalData("ISOBodyStyleMappings", Layer.GetISOBodyStyleMappings);
        }
    }
}
