/*
 * Describes a driver on a quote. It extends IPerson, so name, birth date and Age come with it, and
 * it adds status flags, experience counts and dates as plain values. The license is a single
 * ILicense object, while violations, occupations and metadata are lists.
 */
namespace CysaRio.Framework.Entities
{
    using System;
    using System.Collections.Generic;

    public interface IDriver : IPerson
    {
        int DriverId { get; set; }
        int QuoteId { get; set; }
        int DriverNumber { get; set; }
        int MaritalStatusId { get; set; }
        int RelationshipId { get; set; }
        bool IsExcluded { get; set; }
        bool IsDeleted { get; set; }
        string Uuid { get; set; }
        int OccupationalStatusId { get; set; }
        bool SR22Requested { get; set; }
        int USExperience { get; set; }
        int IntlExperience { get; set; }
        int MVRStatusId { get; set; }
        bool IsDistantStudent { get; set; }
        bool IsGoodDriver { get; set; }
        bool IsGoodStudent { get; set; }
        bool IsTrainingCredit { get; set; }
        DateTime TrainingCompletionDate { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        /// <summary>
        /// Each driver holds a single license. ILicense also carries its own MVRStatusId, and
        /// nothing here keeps it equal to the driver's MVRStatusId.
        /// </summary>
        ILicense LicenseInfo { get; set; }
        List<IViolation> Violations { get; set; }
        List<IOccupation> Occupations { get; set; }
        List<IMetaData> MetaData { get; set; }
    }
}
