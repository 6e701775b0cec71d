/*
 * Tests the lookup persistence against rows it inserts into the Portal tables. Per-program lists
 * fall back to program 0, a shared list returns the whole table, a list the provider cannot supply
 * comes back empty, and a payment plan row converts to a list item. Suffixes taken from new Guids
 * keep the inserted descriptions apart from rows already present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CysaRio.CoreLogic.Entities;
using CysaRio.CoreLogic.Persistence;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;
using Xunit;

namespace CysaRio.Tests
{
    public class LookupTests
    {
        private readonly ILookupPersistence lookups = Loaded.Locator.GetService<ILookupPersistence>();

        private static List<string> Descriptions(List<dynamic> rows)
        {
            // Sorted so that lists compare without depending on row order.
            return rows.Select(X => (string)X.Description).OrderBy(X => X).ToList();
        }

        [Fact]
        public void AProgramGetsItsOwnRowsOrElseThoseOfProgramZero()
        {
            // A random program id, with the next id up expected to have no rows of its own.
            int own = new Random().Next(1000, 1000000), other = own + 1;
            string tag = Guid.NewGuid().ToString("N");
            // Inserts one tagged row for program 0 and one for the random program.
            Db.Scalar("INSERT INTO portal.bodytypes (programid, description) VALUES (0, 'Sedan' || @p1), (@p0, 'Van' || @p1)", own, tag);

            Assert.Equal(new[] { "Van" + tag }, Descriptions(lookups.GetBodyTypes(own)));
            List<string> fallback = Descriptions(lookups.GetBodyTypes(other));
            Assert.Contains("Sedan" + tag, fallback);
            // The fallback must be the whole program-0 list, counted in the table itself, not just
            // the row added here.
            Assert.Equal(Convert.ToInt32(Db.Scalar("SELECT count(*) FROM portal.bodytypes WHERE programid = 0")), fallback.Count);

            // A row added after the first read is not expected to appear, so the earlier answer
            // for this program is expected to be reused.
            Db.Scalar("INSERT INTO portal.bodytypes (programid, description) VALUES (@p0, 'Truck')", own);
            Assert.Equal(new[] { "Van" + tag }, Descriptions(lookups.GetBodyTypes(own)));
        }

        [Fact]
        public void ASharedListReturnsTheWholeTable()
        {
            string tag = Guid.NewGuid().ToString("N");
            Db.Scalar("INSERT INTO portal.carriers (description) VALUES ('Acme Mutual' || @p0), ('Prairie Casualty' || @p0)", tag);

            List<string> carriers = Descriptions(lookups.GetCarriers());

            Assert.Contains("Acme Mutual" + tag, carriers);
            Assert.Contains("Prairie Casualty" + tag, carriers);
            // The list must match the full row count of portal.carriers, not just include the two
            // new rows.
            Assert.Equal(Convert.ToInt32(Db.Scalar("SELECT count(*) FROM portal.carriers")), carriers.Count);
        }

        private class EmptyLookups : LookupPersistence
        {
            /// <summary>
            /// Both overloads pass a provider that answers null, under keys of their own.
            /// </summary>
            public List<dynamic> Pull(int programId) { return PullInternalData("Empty" + programId, X => null, programId); }

            public List<dynamic> Pull() { return PullInternalData("Empty", () => null); }
        }

        [Fact]
        public void AListTheProviderDoesNotHaveComesBackEmpty()
        {
            // A null from the provider is expected to come back as an empty list, not as null.
            Assert.Empty(new EmptyLookups().Pull(7));
            Assert.Empty(new EmptyLookups().Pull());
        }

        [Fact]
        public void APaymentPlanRowBecomesAListItem()
        {
            int program = new Random().Next(1000000, 2000000);
            Db.Scalar("INSERT INTO portal.paymentplanlist (programid, code, description, iseft, numberofpayments, firstduedays, downpayment, ispaidinfull, term) VALUES (@p0, 'M6', 'Monthly', true, 6, 30, 87.50, false, 6)", program);

            // Takes the first row of the provider's DataTable for the new program and converts it.
            // The inserted down payment of 87.50 must come back as the decimal 87.50m.
            DataRow row = Loaded.Locator.GetService<ILookupDataProvder>().GetPaymentPlans(program).Rows[0];
            PaymentPlanListItem item = DynamicListExtender.DataRowToPaymentPlanListItem(row);

            Assert.Equal(program, item.ProgramId);
            Assert.Equal("M6", item.Code);
            Assert.True(item.IsEft);
            Assert.Equal(6, item.NumberOfPayments);
            Assert.Equal(87.50m, item.DownPayment);
        }
    }
}
