/*
 * Stores a driver's occupation: category, subcategory, employer name and employer address with
 * coordinates and ZIP+4. SameAddress compares the address part to another IAddressable, and unlike
 * the other members it is not virtual.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
    public class Occupation : IOccupation
    {
    public virtual int OccupationId { get; set; }
    public virtual int DriverId { get; set; }
    public virtual int CategoryId { get; set; }
    public virtual int SubCategoryId { get; set; }
        public virtual string EmployerName { get; set; }

        public virtual string Address1 { get; set; }

        public virtual string Address2 { get; set; }

        public virtual string City { get; set; }

        public virtual string County { get; set; }

        public virtual string State { get; set; }

        public virtual string PostalCode { get; set; }

    public virtual double Latitude { get; set; }
    public virtual double Longitude { get; set; }
    public virtual string ZipFour { get; set; }


    public virtual bool IsDeleted { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }
    
    /// <summary>
    /// Is stricter than the location's comparison. It requires exact, case-sensitive ordinal
    /// equality on Address1, Address2, City, County, State and PostalCode. Latitude, longitude and
    /// ZipFour are ignored. Any null among this instance's six fields, or a null address2, makes
    /// the call throw.
    /// </summary>
    public bool SameAddress(IAddressable address2)
    {
      return (
        Address1.Equals(address2.Address1) &&
        Address2.Equals(address2.Address2) &&
        City.Equals(address2.City) &&
        County.Equals(address2.County) &&
        State.Equals(address2.State) &&
        PostalCode.Equals(address2.PostalCode));
    }
  }
}
