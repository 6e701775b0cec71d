/*
 * Plain record of damage already on a vehicle, linked by VehicleId, with a whole-number estimate
 * and a soft-delete flag.
 */
using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
	public class ExistingDamage : IExistingDamage
	{
		public int ExistingDamageId { get; set; }

		public int VehicleId { get; set; }

		public int DamageEstimate { get; set; }

		public string DamageDescription { get; set; }

		public bool IsDeleted { get; set; }

		public DateTime DateAdded { get; set; }

		public DateTime LastModified { get; set; }
	}
}
