using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for custom equipment
	/// </summary>
	public class CustomEquipment : ICustomEquipment
	{
        #region Properties

        /// <summary>
        /// Gets or sets the custom equipment Id.
        /// </summary>
        /// <value>The custom equipment Id.</value>
        public virtual int CustomEquipmentId { get; set; }

        /// <summary>
        /// Gets or sets the vehicle Id.
        /// </summary>
        /// <value>The vehicle Id.</value>
        public virtual int VehicleId { get; set; }

        /// <summary>
        /// Gets or sets the description of the custom equipment.
        /// </summary>
        /// <value>The item description.</value>
        public virtual string ItemDescription { get; set; }

        /// <summary>
        /// Gets or sets the value of the custom equipment.
        /// </summary>
        /// <value>The item value.</value>
        public virtual decimal ItemValue { get; set; }

        /// <summary>
        /// Gets or sets a boolean indicating whether the custom equipment has been deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets the Universally Unique Id of the custom equipment.
        /// </summary>
        /// <value>The uuid.</value>
        public virtual string Uuid { get; set; }

        /// <summary>
        /// Gets or sets the date the item was added.
        /// </summary>
        /// <value>The date added.</value>
        public virtual DateTime DateAdded { get; set; }

        /// <summary>
        /// Gets or sets the last modified date of the custom equipment.
        /// </summary>
        /// <value>The last modified.</value>
        public virtual DateTime LastModified { get; set; }
        #endregion

    }
}
