/*
 * Copies an additional-interest data row into an IAdditionalInterest instance resolved from the
 * service locator, setting each property only when its column exists and holds a value, so the
 * same builder works for queries that select just some of these columns.
 */
using System;
using System.Data;
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Helpers;
using System.Data.SqlClient;
using CysaRio.Framework.Persistence;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// BuildAdditionalInterest 
        /// </summary> 
        /// <param name="row">DataRow</param> 
        /// <returns>A new AdditionalInterest object</returns> 
       public virtual IAdditionalInterest BuildAdditionalInterest(DataRow row)
        {

           // The concrete type is whichever implementation the locator has registered, so any
           // defaults it sets survive for skipped columns.
           var entity = ServiceLocator.Instance().GetService<IAdditionalInterest>();

            // The guard matters because Field<int> throws on DBNull. The column type must also
            // match exactly: a bigint column read as int throws InvalidCastException rather than
            // converting.
            if (!row.IsNullOrMissing("AdditionalInterestId")) entity.AdditionalInterestId = row.Field<int>("AdditionalInterestId");
            if (!row.IsNullOrMissing("VehicleId")) entity.VehicleId = row.Field<int>("VehicleId");
            if (!row.IsNullOrMissing("ListId")) entity.ListId = row.Field<int>("ListId");
            if (!row.IsNullOrMissing("Address1")) entity.Address1 = row.Field<string>("Address1");
            if (!row.IsNullOrMissing("Address2")) entity.Address2 = row.Field<string>("Address2");
            if (!row.IsNullOrMissing("City")) entity.City = row.Field<string>("City");
            if (!row.IsNullOrMissing("County")) entity.County = row.Field<string>("County");
            if (!row.IsNullOrMissing("State")) entity.State = row.Field<string>("State");
            if (!row.IsNullOrMissing("PostalCode")) entity.PostalCode = row.Field<string>("PostalCode");
            if (!row.IsNullOrMissing("InterestTypeId")) entity.InterestTypeId = row.Field<int>("InterestTypeId");
            // A row without IsDeleted leaves the flag at the instance's default.
            if (!row.IsNullOrMissing("IsDeleted")) entity.IsDeleted = row.Field<bool>("IsDeleted");
            if (!row.IsNullOrMissing("DateAdded")) entity.DateAdded = row.Field<DateTime>("DateAdded");
            if (!row.IsNullOrMissing("LastModified")) entity.LastModified = row.Field<DateTime>("LastModified");
            if (!row.IsNullOrMissing("Uuid")) entity.Uuid = row.Field<string>("Uuid");
            if (!row.IsNullOrMissing("Name")) entity.Name = row.Field<string>("Name");
            if (!row.IsNullOrMissing("ZipFour")) entity.ZipFour = row.Field<string>("ZipFour");



            // The entity may be only partly filled when the row lacks some columns.
            return entity;
        }
    }
}
