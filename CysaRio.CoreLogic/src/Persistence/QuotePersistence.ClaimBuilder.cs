/*
 * Maps one database row to a claim object, copying a column into the matching property only when
 * the row has that column and its value isn't null, so other properties keep the values the new
 * object started with.
 */
using System.Data;

using CysaRio.Framework.Entities;
using CysaRio.Framework;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Being virtual, a derived persistence class can replace this mapping.
        /// </summary>
        public virtual IClaim BuildClaim(DataRow row)
        {
            // Members of the dynamic view are bound by name at runtime, so a column value that
            // can't convert to its property's type fails only when such a row is mapped.
            dynamic map = row.AsDynamic();
            // The claim comes from the service locator, so its concrete type is whatever is
            // registered for IClaim.
            IClaim result = ServiceLocator.Instance().GetService<IClaim>();

            // Each guard skips absent or null columns: a query that doesn't select VehicleVIN
            // leaves that property at its initial value.
            if (!row.IsNullOrMissing("ClaimId")) result.ClaimId = map.ClaimId;
            if (!row.IsNullOrMissing("QuoteId")) result.QuoteId = map.QuoteId;
            if (!row.IsNullOrMissing("Uuid")) result.Uuid = map.Uuid;
            if (!row.IsNullOrMissing("CarrierId")) result.CarrierId = map.CarrierId;
            if (!row.IsNullOrMissing("ClaimAssociation")) result.ClaimAssociation = map.ClaimAssociation;
            if (!row.IsNullOrMissing("ClaimSequenceNumber")) result.ClaimSequenceNumber = map.ClaimSequenceNumber;
            if (!row.IsNullOrMissing("ClaimNumber")) result.ClaimNumber = map.ClaimNumber;
            if (!row.IsNullOrMissing("CLUEFileNumber")) result.CLUEFileNumber = map.CLUEFileNumber;
            if (!row.IsNullOrMissing("AtFaultIndicator")) result.AtFaultIndicator = map.AtFaultIndicator;
            if (!row.IsNullOrMissing("DriverChallengeable")) result.DriverChallengeable = map.DriverChallengeable;
            if (!row.IsNullOrMissing("FaultChallengeable")) result.FaultChallengeable = map.FaultChallengeable;
            if (!row.IsNullOrMissing("Chargeable")) result.Chargeable = map.Chargeable;
            if (!row.IsNullOrMissing("LossDate")) result.LossDate = map.LossDate;
            if (!row.IsNullOrMissing("IsSubject")) result.IsSubject = map.IsSubject;
            if (!row.IsNullOrMissing("ViolationAssigned")) result.ViolationAssigned = map.ViolationAssigned;
            if (!row.IsNullOrMissing("SourceId")) result.SourceId = map.SourceId;
            if (!row.IsNullOrMissing("VehicleMake")) result.VehicleMake = map.VehicleMake;
            if (!row.IsNullOrMissing("VehicleModel")) result.VehicleModel = map.VehicleModel;
            if (!row.IsNullOrMissing("VehicleVIN")) result.VehicleVIN = map.VehicleVIN;
            if (!row.IsNullOrMissing("PolicyHolderNumber")) result.PolicyHolderNumber = map.PolicyHolderNumber;
            if (!row.IsNullOrMissing("OperatorNumber")) result.OperatorNumber = map.OperatorNumber;
            if (!row.IsNullOrMissing("IsDeleted")) result.IsDeleted = map.IsDeleted;
            if (!row.IsNullOrMissing("DateAdded")) result.DateAdded = map.DateAdded;
            if (!row.IsNullOrMissing("LastModified")) result.LastModified = map.LastModified;

            // Callers can't tell a skipped column from one that held the property's initial value.
            return result;
        }

    }
}
