/*
 * Turns one DataRow into an ICustomEquipment entity by getting a new instance from the service
 * locator and copying each column that is present onto it.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using System;
using System.Data;


namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {

        /// <summary>
        /// Virtual, so a derived persistence class can change how the row is mapped.
        /// </summary>
        public virtual ICustomEquipment BuildCustomEquipment(DataRow row)
        {
            ICustomEquipment entity = ServiceLocator.Instance().GetService<ICustomEquipment>();
            dynamic dynRow = row.AsDynamic();
            // A column is copied only when it is neither null nor missing; otherwise that property
            // keeps the new entity's starting value.
            if (!row.IsNullOrMissing("CustomEquipmentId")) entity.CustomEquipmentId = (int)dynRow.CustomEquipmentId;
if (!row.IsNullOrMissing("VehicleId")) entity.VehicleId = (int)dynRow.VehicleId;
if (!row.IsNullOrMissing("ItemDescription")) entity.ItemDescription = (string)dynRow.ItemDescription;
if (!row.IsNullOrMissing("ItemValue")) entity.ItemValue = (decimal)dynRow.ItemValue;
if (!row.IsNullOrMissing("IsDeleted")) entity.IsDeleted = (bool)dynRow.IsDeleted;
if (!row.IsNullOrMissing("DateAdded")) entity.DateAdded = (DateTime)dynRow.DateAdded;
if (!row.IsNullOrMissing("LastModified")) entity.LastModified = (DateTime)dynRow.LastModified;
if (!row.IsNullOrMissing("Uuid")) entity.Uuid = (string)dynRow.Uuid;
            return entity;
        }

    }
}
