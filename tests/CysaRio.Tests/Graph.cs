/*
 * Builds a test quote graph by reflection and lists the fields in which two graphs differ. Filled
 * gives each writable scalar property of an entity a value derived from a counter that rises on
 * every call, so a property gets a different value in each entity built during a run. Quote
 * assembles at least one of every child kind from Filled entities. Differences walks two graphs in
 * step, comparing scalars, list counts, list items by position, and interface-typed children, and
 * skips the paths in NotStored. An empty result means the graphs match outside those paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CysaRio.CoreLogic.Entities;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Enums;

namespace CysaRio.Tests
{
    /// <summary>
    /// Builds a quote holding every child kind, each field set to a value of its own, and lists
    /// the fields in which two quote graphs differ.
    /// </summary>
    public static class Graph
    {
        /// <summary>
        /// Shared by every Filled call and only ever increased, so the first entity of a run gets n
        /// = 1, the next 2, and so on.
        /// </summary>
        private static int seed;

        /// <summary>
        /// Not stored: set by the database, or read back by no builder.
        /// </summary>
        private static readonly HashSet<string> NotStored = new HashSet<string>
        {
            "DateAdded", "LastModified", "DateAded", "IsDeleted",
            "Quote.EndorsementDraftId", "Quote.DiamondPolicyId", "Quote.CancelDate", "Quote.PolicyExpirationDate", "Quote.DiamondId",
            "Quote.Coverages.VehicleId", "Quote.Coverages.CoverageReference", "Quote.Coverages.CoverageScopeId",
            "Quote.Claims.AdjusterName", "Quote.Claims.ClaimStatus", "Quote.Documents.UuId", "Quote.UnderwritingQuestions.Code",
            "Quote.Insureds.DateOfBirth", "Quote.Insureds.Gender", "Quote.Insureds.Title",
            "Quote.Drivers.IntlExperience", "Quote.Drivers.USExperience", "Quote.Drivers.Title", "Quote.Drivers.LicenseInfo.LicenseIdentifier",
            "Quote.Drivers.Occupations.Latitude", "Quote.Drivers.Occupations.Longitude", "Quote.Drivers.Violations.Points",
            "Quote.PossibleAdditionalDrivers.Gender", "Quote.PossibleAdditionalDrivers.MiddleName", "Quote.PossibleAdditionalDrivers.Suffix",
            "Quote.PossibleAdditionalDrivers.TaxId", "Quote.PossibleAdditionalDrivers.Title", "Quote.PossibleAdditionalDrivers.LicenseInfo.LicenseIdentifier",
            "Quote.PossibleAdditionalDrivers.Violations.CanChallenge", "Quote.PossibleAdditionalDrivers.Violations.CausedBI",
            "Quote.PossibleAdditionalDrivers.Violations.Code", "Quote.PossibleAdditionalDrivers.Violations.DMVPoints",
            "Quote.PossibleAdditionalDrivers.Violations.FaultChallenged", "Quote.PossibleAdditionalDrivers.Violations.PercentAtFault",
            "Quote.PossibleAdditionalDrivers.Violations.Points", "Quote.PossibleAdditionalDrivers.Violations.SeverityId",
            "Quote.PossibleAdditionalDrivers.Violations.Uuid", "Quote.PossibleAdditionalDrivers.Violations.ViolationListId",
            "Quote.Vehicles.IsUnacceptable", "Quote.Vehicles.AdditionalInterests.DiamondId", "Quote.Vehicles.AdditionalInterests.Latitude",
            "Quote.Vehicles.AdditionalInterests.Longitude", "Quote.Vehicles.Coverages.CoverageReference",
            "Quote.Vehicles.Coverages.CoverageScopeId", "Quote.Vehicles.Coverages.QuoteId", "Quote.Vehicles.Symbols.Name",
            "Quote.Vehicles.ExistingDamages",
        };

        /// <summary>
        /// Sets every writable scalar property, meaning value types and strings, except the
        /// entity's own id and IsDeleted. Types with no rule below, such as Guid, keep whatever the
        /// constructor gave them.
        /// </summary>
        public static T Filled<T>(T entity)
        {
            int n = ++seed;
            foreach (PropertyInfo property in Scalars(entity.GetType()))
            {
                // The own key and IsDeleted are left as constructed.
                if (property.Name == OwnId(entity.GetType()) || property.Name == "IsDeleted")
                    continue;
                // Nullable properties are filled through their underlying type, so an int? gets
                // the same value an int would.
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // With n = 3: a string property City becomes "City3", and an int property Term
                // becomes 34 (3 × 10 plus the 4 letters of its name). A decimal becomes 3.25, a
                // DateTime 6 February 2001 04:05:06, and a DateTimeOffset 7 March 2002 05:06:07 at
                // -5 hours. A long lands above the int range, every bool is true, and an enum
                // takes the first value Enum.GetValues returns.
                object value =
                    type == typeof(string) ? property.Name + n :
                    type == typeof(int) ? n * 10 + property.Name.Length :
                    type == typeof(long) ? 5000000000L + n :
                    type == typeof(bool) ? (object)true :
                    type == typeof(decimal) ? n + 0.25m :
                    type == typeof(double) ? n + 0.5 :
                    type == typeof(DateTime) ? new DateTime(2001, 2, 3, 4, 5, 6).AddDays(n) :
                    type == typeof(DateTimeOffset) ? new DateTimeOffset(2002, 3, 4, 5, 6, 7, TimeSpan.FromHours(-5)).AddDays(n) :
                    type.IsEnum ? Enum.GetValues(type).GetValue(0) : null;
                if (value != null)
                    property.SetValue(entity, value);
            }
            return entity;
        }

        public static Quote Quote()
        {
            // The payment plan holds two installments, each with one fee.
            var plan = Filled(new PaymentPlan());
            plan.Installments = new List<IInstallment> { Installment(), Installment() };

            var quote = Filled(new Quote());
            // Filled's values for these two properties are replaced: the type becomes NewBusiness
            // and the request id a fresh Guid string.
            quote.QuoteTypeId = (int)QuoteType.NewBusiness;
            quote.RequestId = Guid.NewGuid().ToString();
            quote.PaymentPlan = plan;
            quote.EFTBankAccount = Filled(new EFTBankAccount());
            quote.PriorInsurance = Filled(new PriorInsurance());
            // These Add calls rely on a new Quote having its collections already created.
            // Documents, by contrast, is given a new list.
            quote.Insureds.Add(Filled(new Insured()));
            quote.Locations.Add(Filled(new Location()));
            quote.Coverages.Add(Filled(new Coverage()));
            // Two drivers, each with two violations, give the comparison lists of more than one
            // item.
            quote.Drivers.Add(Driver());
            quote.Drivers.Add(Driver());
            quote.Vehicles.Add(Vehicle());
            quote.Modifiers.Add(Filled(new Modifier()));
            quote.UnderwritingFlags.Add(Filled(new UnderwritingFlag()));
            quote.UnderwritingQuestions.Add(Filled(new UnderwritingQuestion()));
            quote.Claims.Add(Claim());
            quote.Reports.Add(Filled(new ThirdPartyReport()));
            quote.MetaData.Add(Filled(new MetaData()));
            quote.Documents = new List<IDocument> { Filled(new Document()) };
            quote.Attachments.Add(Filled(new Attachment()));
            quote.Validations.Add(Filled(new Validation()));
            var additional = Filled(new AdditionalDriver());
            additional.LicenseInfo = Filled(new License());
            additional.Violations = new List<IViolation> { Filled(new Violation()) };
            quote.PossibleAdditionalDrivers.Add(additional);
            return quote;
        }

        private static IInstallment Installment()
        {
            var installment = Filled(new Installment());
            installment.Fees = new List<IFee> { Filled(new Fee()) };
            return installment;
        }

        private static IDriver Driver()
        {
            var driver = Filled(new Driver());
            driver.LicenseInfo = Filled(new License());
            driver.Violations = new List<IViolation> { Filled(new Violation()), Filled(new Violation()) };
            driver.Occupations = new List<IOccupation> { Filled(new Occupation()) };
            driver.MetaData = new List<IMetaData> { Filled(new MetaData()) };
            return driver;
        }

        private static IVehicle Vehicle()
        {
            var vehicle = Filled(new Vehicle());
            vehicle.Coverages.Add(Filled(new Coverage()));
            vehicle.CustomEquipment.Add(Filled(new CustomEquipment()));
            vehicle.AdditionalInterests.Add(Filled(new AdditionalInterest()));
            vehicle.MetaData.Add(Filled(new MetaData()));
            vehicle.Symbols.Add(Filled(new VehicleSymbol()));
            vehicle.ExistingDamages.Add(Filled(new ExistingDamage()));
            return vehicle;
        }

        private static IClaim Claim()
        {
            var claim = Filled(new Claim());
            var claimant = Filled(new Claimant());
            // The claimant's license gets a fixed number and state instead of Filled values.
            claimant.LicenseInfo = new License { LicenseNumber = "C1234567", LicenseState = "TX" };
            claim.Claimants = new List<IClaimant> { claimant };
            claim.ClaimPayments = new List<IClaimPayment> { Filled(new ClaimPayment()) };
            return claim;
        }

        /// <summary>
        /// Every scalar field and child in which loaded differs from saved, as "path: saved / loaded".
        /// </summary>
        public static List<string> Differences(object saved, object loaded, string path = "Quote")
        {
            // When either side is null, a difference is listed only if the other side is not, and
            // null is printed as "null". Two nulls match.
            var result = new List<string>();
            if (saved == null || loaded == null)
            {
                if (saved != loaded) result.Add(path + ": " + (saved ?? "null") + " / " + (loaded ?? "null"));
                return result;
            }
            // Each property is taken from saved's type and read from both objects, so loaded has
            // to be an instance of that type. Only readable, non-indexed properties are visited.
            foreach (PropertyInfo property in saved.GetType().GetProperties().Where(X => X.CanRead && X.GetIndexParameters().Length == 0))
            {
                object a = property.GetValue(saved), b = property.GetValue(loaded);
                string where = path + "." + property.Name;
                // A NotStored entry matches either a bare property name, which skips that property
                // at every depth, or a path with list indices removed. For example,
                // "Quote.Drivers[1].Violations[0].Points" is checked as
                // "Quote.Drivers.Violations.Points".
                if (NotStored.Contains(property.Name) || NotStored.Contains(Regex.Replace(where, @"\[\d+\]", "")))
                    continue;
                // Scalars are compared with object.Equals on boxed values, so an int 5 matches an
                // int 5 but not a long 5. Read-only scalars are not in this list and fall through
                // to the branches below.
                if (Scalars(saved.GetType()).Contains(property))
                {
                    if (!Equals(a, b)) result.Add(where + ": " + a + " / " + b);
                }
                else if (a is IList)
                {
                    // A missing list on loaded counts as empty, so a saved list of 2 against null
                    // reports "Count: 2 / 0". With equal counts, items are compared pairwise in
                    // order, so a reordered list shows up as field differences.
                    var first = ((IList)a).Cast<object>().ToList();
                    var second = b == null ? new List<object>() : ((IList)b).Cast<object>().ToList();
                    if (first.Count != second.Count)
                        result.Add(where + ".Count: " + first.Count + " / " + second.Count);
                    else
                        for (int i = 0; i < first.Count; i++)
                            result.AddRange(Differences(first[i], second[i], where + "[" + i + "]"));
                }
                else if (property.PropertyType.IsInterface)
                    result.AddRange(Differences(a, b, where));
            }
            return result;
        }

        /// <summary>
        /// Names the property holding an entity's own key: the type name plus "Id", such as
        /// "DriverId" for Driver, except "BankAccountId" for EFTBankAccount.
        /// </summary>
        private static string OwnId(Type type)
        {
            return type == typeof(EFTBankAccount) ? "BankAccountId" : type.Name + "Id";
        }

        /// <summary>
        /// Both Filled and Differences use this list: readable, writable, non-indexed properties of
        /// a value type or string.
        /// </summary>
        private static List<PropertyInfo> Scalars(Type type)
        {
            return type.GetProperties().Where(X => X.CanRead && X.CanWrite && X.GetIndexParameters().Length == 0 &&
                (X.PropertyType.IsValueType || X.PropertyType == typeof(string))).ToList();
        }
    }
}
