/*
 * Reads lookup tables in the Portal schema and returns each as a DataTable. Every public getter
 * passes a fixed table name to one of two BaseQuery overloads. Getters that pass a programId use a
 * query that returns that program's rows, or the ProgramId 0 rows when the program has none. The
 * other getters return the whole table. Reads use the NOLOCK hint, so they do not take shared
 * locks.
 */
using System.Data;
using System.Data.SqlClient;
using CysaRio.Framework.Providers;

namespace CysaRio.CoreLogic.Providers
{
    public class LookupProvider : SimpleAccess, ILookupDataProvder
    {
        public LookupProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// A single batch checks whether any row has the given ProgramId, returns those rows if so,
        /// and otherwise returns the rows with ProgramId 0. For example, with programId 7 and no
        /// rows for 7 in CoverageCodes, the ProgramId 0 rows come back. There is no merge: once a
        /// program has even one row, its defaults are not included.
        /// </summary>
        protected virtual DataTable BaseQuery(string tableName, int programId)
        {
            string sql = "IF EXISTS (SELECT * FROM Portal.{0} WITH (NOLOCK) WHERE ProgramId = @ProgramId) " +
                "SELECT * FROM Portal.{0} WITH (NOLOCK) WHERE ProgramId = @ProgramId " +
                "ELSE SELECT * FROM Portal.{0} WITH (NOLOCK) WHERE ProgramId = 0;";

            // The table name fills all three {0} slots. Each name comes only from the string
            // literals in the getters below.
            string finalQuery = string.Format(sql, tableName);

            // A new SqlParameter is created on every call because a SqlParameter can belong to
            // only one parameter collection at a time. The single @ProgramId serves both the
            // EXISTS test and the SELECT.
            return base.BaseQuery(finalQuery, new SqlParameter()
            {
                ParameterName = "@ProgramId",
                SqlDbType = SqlDbType.Int,
                Value = programId
            }
            );
        }

        /// <summary>
        /// Applies no filter and returns every row of the table.
        /// </summary>
        protected virtual DataTable BaseQuery(string tableName)
        {
            string sql = "SELECT * FROM Portal.{0} WITH (NOLOCK);";

            string finalQuery = string.Format(sql, tableName);

            return base.BaseQuery(finalQuery);
        }


        /// <summary>
        /// This getter and each other getter that passes programId on use the fallback overload
        /// described above.
        /// </summary>
        public virtual DataTable GetCoverageCodes(int programId)
        {
            return BaseQuery("CoverageCodes", programId);
        }

        public virtual DataTable GetCoverageLimits(int programId)
        {
            return BaseQuery("CoverageLimits", programId);
        }

        public virtual DataTable GetFeeList(int programId)
        {
            return BaseQuery("FeeList", programId);
        }

        public virtual DataTable GetInsuredRelationships(int programId)
        {
            return BaseQuery("InsuredRelationships", programId);
        }

        public virtual DataTable GetInsuredTypes(int programId)
        {
            return BaseQuery("InsuredTypes", programId);
        }

        public virtual DataTable GetLicenseStatuses(int programId)
        {
            return BaseQuery("LicenseStatuses", programId);
        }

        public virtual DataTable GetLicenseTypes(int programId)
        {
            return BaseQuery("LicenseTypes", programId);
        }

        public virtual DataTable GetMaritalStatuses(int programId)
        {
            return BaseQuery("MaritalStatuses", programId);
        }

        public virtual DataTable GetModifierTypes(int programId)
        {
            return BaseQuery("ModifierTypes", programId);
        }

        /// <summary>
        /// Getters that take no program argument read the whole table through the unfiltered
        /// overload.
        /// </summary>
        public virtual DataTable GetMVRStatuses()
        {
            return BaseQuery("MVRStatusTypes");
        }

        public virtual DataTable GetOccupationalStatuses(int programId)
        {
            return BaseQuery("OccupationalStatuses", programId);
        }

        public virtual DataTable GetPayeeList()
        {
            return BaseQuery("PayeeList");
        }

        public virtual DataTable GetPolicyStatuses(int programId)
        {
            return BaseQuery("PolicyStatuses");
        }

        public virtual DataTable GetPrograms()
        {
            return BaseQuery("Programs");
        }

        public virtual DataTable GetProgramVersions()
        {
            return BaseQuery("ProgramVersions");
        }

        public virtual DataTable GetQuoteStatuses()
        {
            return BaseQuery("QuoteStatuses");
        }

        public virtual DataTable GetReportStatuses()
        {
            return BaseQuery("ReportStatuses");
        }

        public virtual DataTable GetBodyTypes(int programId)
        {
            return BaseQuery("BodyTypes", programId);
        }

        public virtual DataTable GetCarriers()
        {
            return BaseQuery("Carriers");
        }

        public virtual DataTable GetPerformanceTypes(int programId)
        {
            return BaseQuery("PerformanceTypes", programId);
        }

        public virtual DataTable GetPrimaryUseTypes(int programId)
        {
            return BaseQuery("PrimaryUseTypes", programId);
        }

        public virtual DataTable GetPaymentPlans(int programId)
        {
            // Several table names differ from their method names, such as PaymentPlanList here and
            // UnderwritingQuestionsList and QuotingScope below. Renaming a table means changing
            // the literal in its getter.
            return BaseQuery("PaymentPlanList", programId);
        }

        public virtual DataTable GetUnderwritingQuestionList(int programId)
        {
            return BaseQuery("UnderwritingQuestionsList", programId);
        }

        public virtual DataTable GetAdditionalInterestTypes(int programId)
        {
            return BaseQuery("AdditionalInterestTypes", programId);
        }

        public virtual DataTable GetReportSources()
        {
            return BaseQuery("ReportSources");
        }

        public virtual DataTable GetReportTypes()
        {
            return BaseQuery("ReportTypes");
        }

        public virtual DataTable GetDocumentOptions(int programId)
        {
            return BaseQuery("DocumentOptions", programId);
        }

        public virtual DataTable GetQuotingScopes()
        {
            return BaseQuery("QuotingScope");
        }

        public virtual DataTable GetViolations(int programId)
        {
            return BaseQuery("ViolationList", programId);
        }

        public virtual DataTable GetOwnershipTypes(int programId)
        {
            return BaseQuery("OwnershipTypes", programId);
        }

        public virtual DataTable GetRestraintTypes(int programId)
        {
            return BaseQuery("RestraintTypes", programId);
        }

        public virtual DataTable GetViolationRuleProperties(int programId)
        {
            return BaseQuery("ViolationRuleProperties", programId);
        }

        /// <summary>
        /// Reads the full ISOBodyStyleMappings table with no program filter.
        /// </summary>
        public DataTable GetISOBodyStyleMappings()
        {
            return BaseQuery("ISOBodyStyleMappings");
        }
    }
}
