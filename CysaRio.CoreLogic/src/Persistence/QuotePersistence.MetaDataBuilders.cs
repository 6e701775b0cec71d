/*
 * Turns database rows into metadata objects for policies and drivers. Each builder resolves a new
 * IMetaData from the service locator and copies only the columns that exist and are non-null.
 * Absent columns leave that property at whatever the resolved instance already holds. The two
 * builders differ only in which id columns fill MetaDataId and ParentId.
 */
using CysaRio.Framework;
using CysaRio.Framework.Persistence;
using System;
using System.Data;
using CysaRio.Helpers;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        public virtual IMetaData BuildPolicyMetaData( DataRow row )
        {
            // The dynamic view reads values by column name, while the presence checks still go
            // through the row itself.
            dynamic dynRow = row.AsDynamic();
            IMetaData md = ServiceLocator.Instance().GetService<IMetaData>();
            // The casts unbox directly, so each column's stored type must match exactly.
            if ( !row.IsNullOrMissing( "PolicyMetaDataId" ) ) md.MetaDataId = ( int ) dynRow.PolicyMetaDataId;
            // The owning policy's id becomes ParentId.
            if ( !row.IsNullOrMissing( "PolicyId" ) ) md.ParentId = ( int ) dynRow.PolicyId;
              if ( !row.IsNullOrMissing( "IsDeleted" ) ) md.IsDeleted = ( bool ) dynRow.IsDeleted;
            if ( !row.IsNullOrMissing( "DataName" ) ) md.DataName = ( string ) dynRow.DataName;
            if ( !row.IsNullOrMissing( "DataValue" ) ) md.DataValue = ( string ) dynRow.DataValue;
            if ( !row.IsNullOrMissing( "DateAdded" ) ) md.DateAdded = ( DateTime ) dynRow.DateAdded;
            if ( !row.IsNullOrMissing( "LastModified" ) ) md.LastModified = ( DateTime ) dynRow.LastModified;
            return md;
       }
 
       


        public virtual IMetaData BuildDriverMetaData( DataRow row )
        {
            dynamic dynRow = row.AsDynamic();
            IMetaData md = ServiceLocator.Instance().GetService<IMetaData>();
            // Same mapping as the policy builder, but keyed by the driver id columns.
            if ( !row.IsNullOrMissing( "DriverMetaDataId" ) ) md.MetaDataId = ( int ) dynRow.DriverMetaDataId;
            if ( !row.IsNullOrMissing( "DriverId" ) ) md.ParentId = ( int ) dynRow.DriverId;
              if ( !row.IsNullOrMissing( "IsDeleted" ) ) md.IsDeleted = ( bool ) dynRow.IsDeleted;
            if ( !row.IsNullOrMissing( "DataName" ) ) md.DataName = ( string ) dynRow.DataName;
            if ( !row.IsNullOrMissing( "DataValue" ) ) md.DataValue = ( string ) dynRow.DataValue;
            if ( !row.IsNullOrMissing( "DateAdded" ) ) md.DateAdded = ( DateTime ) dynRow.DateAdded;
            if ( !row.IsNullOrMissing( "LastModified" ) ) md.LastModified = ( DateTime ) dynRow.LastModified;
            return md;
       }
 
       
	}
}
