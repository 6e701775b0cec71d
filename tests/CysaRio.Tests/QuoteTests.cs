/*
 * Integration tests for the quote service and quote persistence against a live database.
 * Graph.Quote builds a sample quote with nested children, and Graph.Differences compares two quote
 * graphs. Quotes are begun, meaning inserted as a whole graph, and then reloaded, saved with edits
 * and IsDeleted flags, searched with filters, or pushed into failure to prove rollback. Raw SQL
 * through Db.Scalar backdates rows, seeds settings and reads stored columns to check encoding.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using CysaRio.CoreLogic.Entities;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Extensions;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Services;
using Xunit;

namespace CysaRio.Tests
{
    public class QuoteTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test resolves its own service.
        /// </summary>
        private readonly IQuoteService service = Loaded.Locator.GetService<IQuoteService>();

        /// <summary>
        /// Calls BeginQuote with the request filled by the lambda and unwraps the saved quote from
        /// the response.
        /// </summary>
        private IQuote Begin(IQuote quote)
        {
            return Loaded.Call(service.BeginQuote, X => X.Quote = quote).Data.Quote;
        }

        /// <summary>
        /// Loads a quote by id. An unknown id throws PersistenceException with the message "Quote
        /// Not Found".
        /// </summary>
        private IQuote Return(int quoteId)
        {
            return Loaded.Call(service.ReturnQuote, X => X.QuoteId = quoteId).Data.Quote;
        }

        [Fact]
        public void ABegunQuoteComesBackWithItsWholeGraph()
        {
            IQuote saved = Begin(Graph.Quote());

            Assert.True(saved.QuoteId > 0);
            // Ids above zero on children three levels deep show that keys are assigned throughout
            // the graph, not just on the quote row.
            Assert.True(saved.Vehicles[0].Symbols[0].VehicleSymbolId > 0);
            Assert.True(saved.PaymentPlan.Installments[1].Fees[0].FeeId > 0);
            Assert.True(saved.PossibleAdditionalDrivers[0].LicenseInfo.LicenseId > 0);

            IQuote loaded = Return(saved.QuoteId);
            Assert.Empty(Graph.Differences(saved, loaded));
        }

        [Fact]
        public void AQuoteIsFoundByItsRequestIdAndAnUnknownOneIsNot()
        {
            IQuote saved = Begin(Graph.Quote());

            // The same quote is looked up by RequestId instead of QuoteId.
            IQuote loaded = Loaded.Call(service.ReturnQuote, X => X.RequestId = saved.RequestId).Data.Quote;

            Assert.Equal(saved.QuoteId, loaded.QuoteId);
            Assert.Equal("Quote Not Found", Assert.Throws<PersistenceException>(() => Return(int.MaxValue)).Message);
        }

        [Fact]
        public void ASavedQuoteStoresChangesAndDropsDeletedChildren()
        {
            IQuote begun = Graph.Quote();
            // Installments are begun with no fees. Reloading the quote then gives an object that
            // carries the database's ids for every child.
            begun.PaymentPlan.Installments.ForEach(X => X.Fees = null);
            IQuote quote = Return(Begin(begun).QuoteId);
            quote.BinderNumber = "B-2";
            quote.Drivers[0].FirstName = "Changed";
            // The sample graph has two drivers, two violations on the first driver, two
            // installments and one claim payment. The assertions below depend on those counts.
            quote.Drivers[1].IsDeleted = true;
            quote.Drivers[0].Violations[0].IsDeleted = true;
            quote.Vehicles[0].Coverages[0].Premium = 999.5m;
            quote.Claims[0].ClaimPayments[0].IsDeleted = true;
            quote.PaymentPlan.Installments[0].IsDeleted = true;

            IQuote saved = Loaded.Call(service.SaveQuote, X => X.Quote = quote).Data.Quote;

            // Children flagged IsDeleted are dropped from the returned graph. The reload check
            // shows they are also gone from storage.
            Assert.Single(saved.Drivers);
            Assert.Single(saved.Drivers[0].Violations);
            Assert.Empty(saved.Claims[0].ClaimPayments);
            Assert.Single(saved.PaymentPlan.Installments);

            IQuote loaded = Return(quote.QuoteId);
            Assert.Equal("B-2", loaded.BinderNumber);
            Assert.Equal(999.5m, loaded.Vehicles[0].Coverages[0].Premium);
            Assert.Empty(Graph.Differences(saved, loaded));
        }

        [Fact]
        public void AFailingChildRollsBackTheWholeSave()
        {
            IQuote quote = Graph.Quote();
            // The null character makes the vehicle insert fail after the quote row has already
            // been written.
            quote.Vehicles[0].Make = "nul\0byte";

            Assert.Throws<SqlException>(() => Begin(quote));

            // BeginQuote sets QuoteId on the caller's object before the failure. The quote and its
            // drivers are then absent, so the whole save was undone. Db.Scalar gives null when no
            // row matches.
            Assert.True(quote.QuoteId > 0);
            Assert.Throws<PersistenceException>(() => Return(quote.QuoteId));
            Assert.Null(Db.Scalar("SELECT driverid FROM portal.drivers WHERE quoteid = @p0", quote.QuoteId));
        }

        [Fact]
        public void TaxIdsAreStoredEncoded()
        {
            IQuote quote = Begin(Graph.Quote());

            object stored = Db.Scalar("SELECT taxid FROM portal.drivers WHERE driverid = @p0", quote.Drivers[0].DriverId);

            // The raw taxid column differs from the value in memory, yet a reload restores the
            // original.
            Assert.NotEqual(quote.Drivers[0].TaxId, stored);
            Assert.Equal(quote.Drivers[0].TaxId, Return(quote.QuoteId).Drivers[0].TaxId);
        }

        [Fact]
        public void SearchQuotesTakesFromDateFromItsSetting()
        {
            // A unique producer code keeps other quotes out of the search results.
            string code = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
            IQuote[] quotes = Enumerable.Range(0, 2).Select(X => { var q = Graph.Quote(); q.ProducerCode = code; return Begin(q); }).ToArray();
            Db.Scalar("UPDATE portal.quotes SET dateadded = now() - interval '10 days' WHERE quoteid = @p0", quotes[0].QuoteId);
            // ON CONFLICT DO NOTHING keeps any FromDate value already stored, and the test expects
            // that value to be 3.
            Db.Scalar("INSERT INTO portal.applicationsettings (settingkey, settingvalue) VALUES ('FromDate', '3') ON CONFLICT DO NOTHING");

            // The request asks for 30 days, which would include the 10-day-old quote. Only the
            // newer quote comes back, so the service uses the 3-day setting instead: 10 > 3
            // excludes it.
            IServiceResponse response = Loaded.Call(service.SearchQuotes, X => X.SearchRequest = new QuoteSearchRequest { ProducerCode = code, FromDate = 30 });

            Assert.True(response.Success);
            Assert.Equal(quotes[1].QuoteId, ((List<IQuote>)response.Data.Quotes).Single().QuoteId);
        }

        [Fact]
        public void EachSearchFilterPicksItsQuotes()
        {
            var persistence = Loaded.Locator.GetService<IQuotePersistence>();
            string code = "F" + Guid.NewGuid().ToString("N").Substring(0, 8);
            IQuote[] quotes = Enumerable.Range(0, 3).Select(X => { var q = Graph.Quote(); q.ProducerCode = code; return Begin(q); }).ToArray();
            quotes[1].Insureds[0].FirstName = "Marguerite";
            quotes[1].Insureds[0].LastName = "Okonkwo";
            // QuoteTypeId 2 is what the IsEndorsement filter selects below.
            quotes[2].QuoteTypeId = 2;
            Loaded.Call(service.SaveQuote, X => X.Quote = quotes[1]);
            Loaded.Call(service.SaveQuote, X => X.Quote = quotes[2]);
            Db.Scalar("UPDATE portal.quotes SET dateadded = now() - interval '10 days' WHERE quoteid = @p0", quotes[0].QuoteId);

            // Calls persistence directly, so the request's own FromDate applies here. It returns
            // sorted ids limited to this test's producer code.
            Func<QuoteSearchRequest, int[]> ids = request =>
            {
                request.ProducerCode = code;
                return persistence.Search(request).Select(X => X.QuoteId).OrderBy(X => X).ToArray();
            };

            Assert.Equal(quotes.Select(X => X.QuoteId).ToArray(), ids(new QuoteSearchRequest()));
            Assert.Equal(new[] { quotes[2].QuoteId }, ids(new QuoteSearchRequest { QuoteId = quotes[2].QuoteId }));
            // Name prefixes are enough to match.
            Assert.Equal(new[] { quotes[1].QuoteId }, ids(new QuoteSearchRequest { InsuredFirstName = "Marg", InsuredLastName = "Okon" }));
            Assert.Equal(new[] { quotes[2].QuoteId }, ids(new QuoteSearchRequest { IsEndorsement = true }));
            // FromDate = 5 and a start five days back both exclude the quote backdated by 10 days.
            Assert.Equal(new[] { quotes[1].QuoteId, quotes[2].QuoteId }, ids(new QuoteSearchRequest { FromDate = 5 }));
            Assert.Equal(new[] { quotes[1].QuoteId, quotes[2].QuoteId }, ids(new QuoteSearchRequest { QuoteStarted = DateTime.Now.AddDays(-5) }));
            // Filters combine with AND: quote 0 is not an endorsement, so nothing matches.
            Assert.Empty(ids(new QuoteSearchRequest { QuoteId = quotes[0].QuoteId, IsEndorsement = true }));
        }

        [Fact]
        public void ProgramTimeFollowsTheProgramsZoneSetting()
        {
            // Noon UTC during daylight saving, when America/Chicago is at -5 hours.
            var instant = new DateTimeOffset(2026, 7, 1, 12, 0, 0, TimeSpan.Zero);
            Db.Scalar("INSERT INTO portal.applicationsettings (settingkey, settingvalue) VALUES ('Program.77.TimeZone', 'America/Chicago') ON CONFLICT DO NOTHING");

            DateTimeOffset converted = instant.ToProgramTime(77);

            Assert.Equal(TimeSpan.FromHours(-5), converted.Offset);
            // The offset changes but the instant stays the same. Program 78 has no zone setting,
            // so its offset is expected to be zero.
            Assert.Equal(instant, converted);
            Assert.Equal(TimeSpan.Zero, instant.ToProgramTime(78).Offset);
        }
    }
}
