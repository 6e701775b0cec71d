/*
 * Holds one driver on a quote as plain settable data: name, birth date, license, experience,
 * status flags and child lists of violations, occupations and metadata. The row is tied to its
 * quote through QuoteId and ordered within it by DriverNumber. Every member is virtual, so a
 * subclass can override any of them. The only logic is Age, which measures time since DateOfBirth.
 * The list properties and LicenseInfo are not set here, so they stay null until a caller assigns
 * them.
 */
using System;
using System.Collections.Generic;
using CysaRio.Framework.Entities;

namespace CysaRio.CoreLogic.Entities
{
  public class Driver : IDriver
  {
    public virtual int DriverId { get; set; }
    public virtual int QuoteId { get; set; }
    public virtual int DriverNumber { get; set; }
        public virtual string FirstName { get; set; }

        public virtual string MiddleName { get; set; }

        public virtual string LastName { get; set; }

        public virtual string Suffix { get; set; }

        public virtual DateTime DateOfBirth { get; set; }

        public virtual string Gender { get; set; }

        public virtual int MaritalStatusId { get; set; }

    public virtual int RelationshipId { get; set; }

    public virtual bool IsExcluded { get; set; }
    public virtual bool IsDeleted { get; set; }
    public virtual string Uuid { get; set; }
    public virtual int OccupationalStatusId { get; set; }

    public virtual bool SR22Requested { get; set; }
    public virtual int USExperience { get; set; }
    public virtual int IntlExperience { get; set; }
    public virtual ILicense LicenseInfo { get; set; }

    public virtual DateTime DateAdded { get; set; }

    public virtual DateTime LastModified { get; set; }

        public virtual string Title { get; set; }
        public virtual string TaxId { get; set; }
        public virtual int MVRStatusId { get; set; }
        public virtual bool IsDistantStudent { get; set; }
        public virtual bool IsGoodDriver { get; set; }
        public virtual bool IsGoodStudent { get; set; }
        public virtual bool IsTrainingCredit { get; set; }

        public virtual DateTime TrainingCompletionDate { get; set; }

        public virtual List<IViolation> Violations { get; set; }
    public virtual List<IOccupation> Occupations { get; set; }

    public virtual List<IMetaData> MetaData { get; set; }
    /// <summary>
    /// Returns elapsed time, not years, so callers must convert it themselves. When atDay is null
    /// the method measures against DateTime.Today, the local date at midnight. An unset DateOfBirth
    /// equals DateTime.MinValue, and for that case the method returns TimeSpan.Zero rather than a
    /// span of about two thousand years. For example, a birth date exactly 365 days before atDay
    /// gives 365 days. A birth date later than atDay gives a negative span.
    /// </summary>
    public virtual TimeSpan Age(DateTime? atDay = null)
    {
      if (DateOfBirth == DateTime.MinValue)
        return TimeSpan.Zero;
      return (atDay ?? DateTime.Today).Subtract(DateOfBirth);
    }
  }
}
