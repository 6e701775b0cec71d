/*
 * Turns one database row into a violation entity by taking a fresh instance from the service
 * locator and copying each known column onto it. Columns that are null or missing are skipped, so
 * those properties keep the value the located instance started with.
 */
using System.Data;
using System.Data.SqlClient;

using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Virtual so a subclass can change the mapping; each column is guarded on its own, so a
        /// row holding only some columns still maps.
        /// </summary>
        public virtual IViolation BuildViolation(DataRow row)
        {
            // Dynamic access converts each column to the property's type only at runtime, so a
            // type mismatch throws there.
            dynamic obj = row.AsDynamic();
            var entity = ServiceLocator.Instance().GetService<IViolation>();


            if(!row.IsNullOrMissing("ViolationId")) entity.ViolationId = obj.ViolationId;
            if(!row.IsNullOrMissing("DriverId")) entity.DriverId = obj.DriverId;
            if(!row.IsNullOrMissing("SourceId")) entity.SourceId = obj.SourceId;
            if(!row.IsNullOrMissing("IncidentDate")) entity.IncidentDate = obj.IncidentDate;
            if(!row.IsNullOrMissing("ConvictionDate")) entity.ConvictionDate = obj.ConvictionDate;
            if(!row.IsNullOrMissing("DMVPoints")) entity.DMVPoints = obj.DMVPoints;
            if(!row.IsNullOrMissing("SeverityId")) entity.SeverityId = obj.SeverityId;
            if(!row.IsNullOrMissing("CausedBI")) entity.CausedBI = obj.CausedBI;
            if(!row.IsNullOrMissing("FaultChallenged")) entity.FaultChallenged = obj.FaultChallenged;
            if(!row.IsNullOrMissing("IsDeleted")) entity.IsDeleted = obj.IsDeleted;
            if(!row.IsNullOrMissing("DateAdded")) entity.DateAdded = obj.DateAdded;
            if(!row.IsNullOrMissing("LastModified")) entity.LastModified = obj.LastModified;
            if(!row.IsNullOrMissing("Uuid")) entity.Uuid = obj.Uuid;
            if(!row.IsNullOrMissing("ViolationListId")) entity.ViolationListId = obj.ViolationListId;                
            if(!row.IsNullOrMissing("Code")) entity.Code = obj.Code;
            if(!row.IsNullOrMissing("PercentAtFault")) entity.PercentAtFault = obj.PercentAtFault;
            if(!row.IsNullOrMissing("CanChallenge")) entity.CanChallenge = obj.CanChallenge;
            
            // Returned even when no column matched.
            return entity;
        }
    }
}
