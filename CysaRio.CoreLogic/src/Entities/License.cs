/*
 * Stores a driver's license record, linked by DriverId, with type, issuing state, status, number
 * and verification hash. The licensing dates are nullable, so a missing date stays null instead of
 * DateTime.MinValue. MonthsLicensed and MonthsLicensedInternationally are stored separately, and
 * no code here derives them from those dates.
 */
using System;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class License : ILicense
  {
    public virtual int LicenseId { get; set; }
    public virtual int DriverId { get; set; }
    public virtual int LicenseTypeId { get; set; }
    public virtual string LicenseState { get; set; }
    public virtual int LicenseStatusId { get; set; }
    public virtual int MVRStatusId { get; set; }
    public virtual string VerifiedHash { get; set; }
    public virtual DateTime? DateLicensed { get; set; }
    public virtual DateTime? IntDateLicensed { get; set; }
    public virtual int MonthsLicensed { get; set; }
    public virtual int MonthsLicensedInternationally { get; set; }
    public virtual bool IsDeleted { get; set; }
    public virtual DateTime DateAdded { get; set; }
    public virtual DateTime LastModified { get; set; }
    public virtual int LicenseIdentifier { get; set; }
        public virtual string LicenseNumber { get; set; }
    }
}
