/*
 * Checks rules that the entities compute themselves, with no database: quote expiry and total
 * premium, driver age and address comparison.
 */
using System;
using System.Collections.Generic;
using CysaRio.CoreLogic.Entities;
using CysaRio.Framework.Entities;
using Xunit;

namespace CysaRio.Tests
{
    public class EntityTests
    {
        [Fact]
        public void QuoteExpiresTheDayBeforeItsTermEnds()
        {
            // January 31 plus 6 months is July 31, and the expected expiration is the day before,
            // July 30. Only the date part is compared, so the 15:00 time and the offset do not
            // matter.
            var quote = new Quote { EffectiveDate = new DateTimeOffset(2026, 1, 31, 15, 0, 0, TimeSpan.Zero), Term = 6 };

            Assert.Equal(new DateTime(2026, 7, 30), quote.ExpirationDate().Date);
        }

        [Fact]
        public void TotalPremiumLeavesOutDeletedVehiclesAndCoverages()
        {
            // Only the 100 premium counts: the 40 is a deleted coverage on a kept vehicle, and the
            // 500 belongs to a deleted vehicle. A quote with no vehicles totals 0.
            var kept = new Vehicle { Coverages = new List<ICoverage> { new Coverage { Premium = 100m }, new Coverage { Premium = 40m, IsDeleted = true } } };
            var deleted = new Vehicle { IsDeleted = true, Coverages = new List<ICoverage> { new Coverage { Premium = 500m } } };
            var quote = new Quote { Vehicles = new List<IVehicle> { kept, deleted } };

            Assert.Equal(100m, quote.TotalPremium());
            Assert.Equal(0m, new Quote().TotalPremium());
        }

        [Fact]
        public void AgeIsZeroWithoutABirthDate()
        {
            var driver = new Driver { DateOfBirth = new DateTime(2000, 1, 1) };

            // Age is a TimeSpan, not years: January 1 to January 31 is 30 days. A driver without a
            // birth date answers zero.
            Assert.Equal(TimeSpan.FromDays(30), driver.Age(new DateTime(2000, 1, 31)));
            Assert.Equal(TimeSpan.Zero, new Driver().Age());
        }

        [Fact]
        public void SameAddressIgnoresCaseButNotThePostalCode()
        {
            var home = new Location { Address1 = "1 Main St", City = "Austin", State = "TX", PostalCode = "78701" };
            var same = new Location { Address1 = "1 MAIN ST", City = "austin", State = "tx", PostalCode = "78701" };
            var other = new Location { Address1 = "1 Main St", City = "Austin", State = "TX", PostalCode = "78702" };

            Assert.True(home.SameAddress(same));
            Assert.False(home.SameAddress(other));
        }
    }
}
