/*
 * Maps one database row of vehicle data onto an IVehicle object for the quote persistence layer.
 * BuildVehicle gets a vehicle instance from the service locator and wraps the row for dynamic
 * member access. It then copies each known column onto the property of the same name, guarding
 * every copy with a per-column check on the row. Columns that fail their check are skipped, so the
 * result can be partly filled.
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
	    /// Virtual, so a derived persistence class can replace or extend the row-to-vehicle mapping
	    /// while keeping the same entry point.
	    /// </summary>
	    public virtual IVehicle BuildVehicle(DataRow row)
		{
		    // The row is used twice: the original row drives the column checks, and this dynamic
		    // view supplies the values. Because data is dynamic, each assignment below is bound at
		    // run time. A column value whose runtime type cannot convert to the property's type
		    // therefore fails at the moment of that assignment, not at compile time.
		    dynamic data = row.AsDynamic();
			// The concrete type comes from whatever is registered for IVehicle in the locator. Any
			// property whose column is skipped keeps the value that instance already held.
			var item = ServiceLocator.Instance().GetService<IVehicle>();

					// Every block repeats this pattern, with the column name written once as a
					// string and once as a member name. When a column is renamed, both spellings
					// must be changed together. Otherwise the guard and the read disagree about
					// which column they mean.
					if(!row.IsNullOrMissing("VehicleId"))
		            	item.VehicleId = data.VehicleId;
					if(!row.IsNullOrMissing("QuoteId"))
		            	item.QuoteId = data.QuoteId;
					if(!row.IsNullOrMissing("VehicleNumber"))
		            	item.VehicleNumber = data.VehicleNumber;
					if(!row.IsNullOrMissing("LookupTypeId"))
		            	item.LookupTypeId = data.LookupTypeId;
					if(!row.IsNullOrMissing("VIN"))
		            	item.VIN = data.VIN;
					if(!row.IsNullOrMissing("VINPattern"))
		            	item.VINPattern = data.VINPattern;
					if(!row.IsNullOrMissing("Year"))
		            	item.Year = data.Year;
					if(!row.IsNullOrMissing("Make"))
		            	item.Make = data.Make;
					if(!row.IsNullOrMissing("Model"))
		            	item.Model = data.Model;
					if(!row.IsNullOrMissing("BodyTypeId"))
		            	item.BodyTypeId = data.BodyTypeId;
					if(!row.IsNullOrMissing("PerformanceTypeId"))
		            	item.PerformanceTypeId = data.PerformanceTypeId;
					if(!row.IsNullOrMissing("PrimaryUseTypeId"))
		            	item.PrimaryUseTypeId = data.PrimaryUseTypeId;
					if(!row.IsNullOrMissing("LicensePlate"))
		            	item.LicensePlate = data.LicensePlate;
					if(!row.IsNullOrMissing("OneWayMiles"))
		            	item.OneWayMiles = data.OneWayMiles;
					if(!row.IsNullOrMissing("AnnualMileage"))
		            	item.AnnualMileage = data.AnnualMileage;
					if(!row.IsNullOrMissing("OdometerReading"))
		            	item.OdometerReading = data.OdometerReading;
					if(!row.IsNullOrMissing("DaysCommuting"))
		            	item.DaysCommuting = data.DaysCommuting;
					if(!row.IsNullOrMissing("Color"))
		            	item.Color = data.Color;
					if(!row.IsNullOrMissing("GaragingAddress"))
		            	item.GaragingAddress = data.GaragingAddress;
					if(!row.IsNullOrMissing("CommutingAddress"))
		            	item.CommutingAddress = data.CommutingAddress;
					if(!row.IsNullOrMissing("VerifiedHash"))
		            	item.VerifiedHash = data.VerifiedHash;
					if(!row.IsNullOrMissing("IsSalvaged"))
		            	item.IsSalvaged = data.IsSalvaged;
					if(!row.IsNullOrMissing("IsFlooded"))
		            	item.IsFlooded = data.IsFlooded;
					if(!row.IsNullOrMissing("IsDeleted"))
		            	item.IsDeleted = data.IsDeleted;
					if(!row.IsNullOrMissing("DateAdded"))
		            	item.DateAdded = data.DateAdded;
					if(!row.IsNullOrMissing("LastModified"))
		            	item.LastModified = data.LastModified;
					if(!row.IsNullOrMissing("Uuid"))
		            	item.Uuid = data.Uuid;
					if(!row.IsNullOrMissing("LossDisposition"))
		            	item.LossDisposition = data.LossDisposition;
					if(!row.IsNullOrMissing("AssignedDriver"))
		            	item.AssignedDriver = data.AssignedDriver;
					if(!row.IsNullOrMissing("Cylinders"))
		            	item.Cylinders = data.Cylinders;
					if(!row.IsNullOrMissing("AntiTheftTypeId"))
		            	item.AntiTheftTypeId = data.AntiTheftTypeId;
					if(!row.IsNullOrMissing("CostNewAmount"))
		            	item.CostNewAmount = data.CostNewAmount;
					if(!row.IsNullOrMissing("ActualCashValue"))
		            	item.ActualCashValue = data.ActualCashValue;
					if(!row.IsNullOrMissing("StatedValue"))
		            	item.StatedValue = data.StatedValue;
					if(!row.IsNullOrMissing("RestraintTypeId"))
		            	item.RestraintTypeId = data.RestraintTypeId;
					if(!row.IsNullOrMissing("IsGrayMarket"))
		            	item.IsGrayMarket = data.IsGrayMarket;
					if(!row.IsNullOrMissing("AntiLockBrakes"))
		            	item.AntiLockBrakes = data.AntiLockBrakes;
					if(!row.IsNullOrMissing("IsStolen"))
		            	item.IsStolen = data.IsStolen;
					if(!row.IsNullOrMissing("IsSevereIssues"))
		            	item.IsSevereIssues = data.IsSevereIssues;
					if(!row.IsNullOrMissing("IsUsedByOthers"))
		            	item.IsUsedByOthers = data.IsUsedByOthers;
					if(!row.IsNullOrMissing("DaytimeRunningLights"))
		            	item.DaytimeRunningLights = data.DaytimeRunningLights;
					if(!row.IsNullOrMissing("HistoryScore"))
		            	item.HistoryScore = data.HistoryScore;
					if(!row.IsNullOrMissing("OwnershipTypeId"))
		            	item.OwnershipTypeId = data.OwnershipTypeId;
					if(!row.IsNullOrMissing("IsFourWheelDrive"))
		            	item.IsFourWheelDrive = data.IsFourWheelDrive;
					if(!row.IsNullOrMissing("LicensePlateState"))
		            	item.LicensePlateState = data.LicensePlateState;
					if(!row.IsNullOrMissing("BodyStyle"))
		            	item.BodyStyle = data.BodyStyle;
					if(!row.IsNullOrMissing("IsConvertible"))
		            	item.IsConvertible = data.IsConvertible;
					if(!row.IsNullOrMissing("PurchaseDate"))
		            	item.PurchaseDate = data.PurchaseDate;
					if(!row.IsNullOrMissing("HighRisk"))
		            	item.HighRisk = data.HighRisk;
					if(!row.IsNullOrMissing("PhysicalDamageSurcharge"))
		            	item.PhysicalDamageSurcharge = data.PhysicalDamageSurcharge;
					if(!row.IsNullOrMissing("IsISOOverride"))
		            	item.IsISOOverride = data.IsISOOverride;
		    // The item is returned even when no guard passed. In that case the caller gets an
		    // instance carrying only the values it had from the locator, not null.
		    return item;
		}
	}
}
