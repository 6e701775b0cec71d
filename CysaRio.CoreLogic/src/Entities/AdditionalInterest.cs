using System;
using CysaRio.Framework.Entities;


namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for additional interest table.
	/// </summary>
	public class AdditionalInterest : IAdditionalInterest
	{
        /// <summary>
        /// Checks to see if the supplied address is the same as the address entered
        /// </summary>
        /// <param name="address2">The second address to compare </param>
        /// <returns>true/false if the addresses are the same</returns>
        public virtual bool SameAddress(IAddressable address2)
        {
            // Comparison is ordinal and case-sensitive, so "Main St" and "MAIN ST" differ.
            // Address2, PostalCode and ZipFour are not compared. Two null fields count as equal. A
            // null address2 throws a NullReferenceException.
            if (!string.Equals(this.Address1, address2.Address1)) return false;
            if (!string.Equals(this.City, address2.City)) return false;
            if (!string.Equals(this.County, address2.County)) return false;
            if (!string.Equals(this.State, address2.State)) return false;
            return true;
        }
        /// <summary>
        /// Gets or sets the unique additional interest id created by the database.
        /// </summary>
        /// <value>The additional interest id.</value>
        
        public virtual int AdditionalInterestId { get; set; }

        /// <summary>
        /// Gets or sets the vehicle id foreign key to the vehicle table.
        /// </summary>
        /// <value>The vehicle id.</value>
        public virtual int VehicleId { get; set; }

        /// <summary>
        /// Gets or sets the list id foreign key to the list sall table.
        /// </summary>
        /// <value>The list id.</value>
        public virtual int ListId { get; set; }

        /// <summary>
        /// Gets or sets the interest type id foreign key to the list table.
        /// </summary>
        /// <value>The interest type id.</value>
        public virtual int InterestTypeId { get; set; }

        /// <summary>
        /// Gets or sets a value that represents if the record is logically deleted or not.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets the unique id created by the database when created.
        /// </summary>
        /// <value>The uuid.</value>
        public virtual string Uuid { get; set; }

        /// <summary>
        /// Gets or sets the name of the additional interest
        /// </summary>
        /// <value>The name of the additional interest.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets the date the record was created.
        /// </summary>
        /// <value>The date added.</value>
        public virtual DateTime DateAdded { get; set; }

        /// <summary>
        /// Gets or sets the last modified date of this record
        /// </summary>
        /// <value>The last modified.</value>
        public virtual DateTime LastModified { get; set; }

        /// <summary>
        /// Gets or sets the first address line.
        /// </summary>
        /// <value>The address1.</value>
        public virtual string Address1 { get; set; }

        /// <summary>
        /// Gets or sets the second address line.
        /// </summary>
        /// <value>The address2.</value>
        public virtual string Address2 { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>The city.</value>
        public virtual string City { get; set; }

        /// <summary>
        /// Gets or sets the county.
        /// </summary>
        /// <value>The county.</value>
        public virtual string County { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public virtual string State { get; set; }

        /// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        /// <value>The postal code.</value>
        public virtual string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        public virtual double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        public virtual double Longitude { get; set; }
        /// <summary>
        /// ZipFour is stored separately from PostalCode and plays no part in SameAddress.
        /// </summary>
        public virtual string ZipFour { get; set; }

        /// <summary>
        /// Gets or sets the diamond id.
        /// </summary>
        /// <value>The diamond id.</value>
        public virtual int DiamondId { get; set; }
    }
}
