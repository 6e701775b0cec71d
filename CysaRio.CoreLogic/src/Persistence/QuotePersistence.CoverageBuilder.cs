using System.Data;
using CysaRio.Framework;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Entities;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
	public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
	{		
		/// <summary>
		/// Maps one coverage row onto a new ICoverage. A column that is absent from the row or
		/// holds DBNull is skipped, so the property keeps whatever the located instance already
		/// holds instead of failing on the cast.
		/// </summary>
		public virtual ICoverage BuildCoverage(DataRow row)
		{
            // Each assignment below goes through the dynamic binder, so a column whose stored type
            // does not convert to the property type fails at run time, not at compile time.
            dynamic dynRow = row.AsDynamic();
			// The instance comes from the service locator, so the concrete ICoverage type and its
			// starting values are set by registration.
			ICoverage ret = ServiceLocator.Instance().GetService<ICoverage>();
			if (!row.IsNullOrMissing("QuoteId")) {ret.QuoteId = dynRow.QuoteId;}
			if (!row.IsNullOrMissing("VehicleId")) {ret.VehicleId = dynRow.VehicleId;}
			if (!row.IsNullOrMissing("CoverageId")) {ret.CoverageId = dynRow.CoverageId;}
			if (!row.IsNullOrMissing("CoverageCodeId")) {ret.CoverageCodeId = dynRow.CoverageCodeId;}
			if (!row.IsNullOrMissing("CoverageLimitId")) {ret.CoverageLimitId = dynRow.CoverageLimitId;}
			if (!row.IsNullOrMissing("CoverageOptions")) {ret.CoverageOptions = dynRow.CoverageOptions;}
			if (!row.IsNullOrMissing("Premium")) {ret.Premium = dynRow.Premium;}
			if (!row.IsNullOrMissing("Calculation")) {ret.Calculation = dynRow.Calculation;}
			if (!row.IsNullOrMissing("IsDeleted")) {ret.IsDeleted = dynRow.IsDeleted;}
			if (!row.IsNullOrMissing("LastModified")) {ret.LastModified = dynRow.LastModified;}
			if (!row.IsNullOrMissing("DateAdded")) {ret.DateAdded = dynRow.DateAdded;}
			if (!row.IsNullOrMissing("PremiumChange")) {ret.PremiumChange = dynRow.PremiumChange;}
			if (!row.IsNullOrMissing("InitialPremium")) {ret.InitialPremium = dynRow.InitialPremium;}
			return ret;
		}	}
}
