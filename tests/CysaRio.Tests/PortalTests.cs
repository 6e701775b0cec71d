/*
 * Integration tests that run against a live database through the service locator from Loaded, with
 * Db.Scalar used to seed rows and to read raw column values. They check four things: signatures
 * are looked up by quote, settings are converted and defaulted and keep their first value, reports
 * are stored encrypted, and database errors reach the caller. Random quote ids and GUID keys keep
 * each run's rows apart from data left by earlier runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CysaRio.CoreLogic.Entities;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Services;
using Xunit;

namespace CysaRio.Tests
{
    public class PortalTests
    {
        [Fact]
        public void SignaturesBelongToTheirQuote()
        {
            var service = Loaded.Locator.GetService<IESignatureService>();
            // The random id is unlikely to match signatures from other runs. The neighbouring
            // quoteId - 1 at the lookup below is expected to have no rows.
            int quoteId = new Random().Next(100000, int.MaxValue);
            // DateTimeOffset equality compares instants, so the later check proves the instant
            // round-trips, not the -6 hour offset itself.
            var signedOn = new DateTimeOffset(2026, 3, 1, 9, 30, 0, TimeSpan.FromHours(-6));

            int id = Loaded.Call(service.InsertESignature, X => X.ESignature = new ESignature { QuoteId = quoteId, Key = "applicant", Signature = "J. Doe", IPAddress = "127.0.0.1", SignedOn = signedOn }).Data.ESignatureId;
            // The second signature has no IP address, so the lookup must return both rows and must
            // accept an absent address.
            Loaded.Call(service.InsertESignature, X => X.ESignature = new ESignature { QuoteId = quoteId, Key = "co-applicant", Signature = "M. Doe", SignedOn = signedOn });

            List<IESignature> signatures = Loaded.Call(service.GetSignatures, X => X.QuoteId = quoteId).Data.ESignatures;
            IServiceResponse none = Loaded.Call(service.GetSignatures, X => X.QuoteId = quoteId - 1);

            Assert.Equal(2, signatures.Count);
            // The row is found by id because the test does not rely on the order of the returned
            // list.
            IESignature first = signatures.Find(X => X.ESignatureId == id);
            Assert.Equal("J. Doe", first.Signature);
            Assert.Equal(signedOn, first.SignedOn);
            // When a quote has no signatures, the list comes back null rather than empty.
            Assert.Null(none.Data.ESignatures);
        }

        [Fact]
        public void SettingsConvertFallBackToTheDefaultAndAreCached()
        {
            var service = Loaded.Locator.GetService<ISettingsService>();
            string key = "Test.Number." + Guid.NewGuid();
            // The value is stored as text, and GetSetting<int> has to parse it.
            Db.Scalar("INSERT INTO portal.applicationsettings (settingkey, settingvalue) VALUES (@p0, '42')", key);

            // A key with no row yields default(int), which is 0.
            Assert.Equal(0, service.GetSetting<int>("Test.Missing." + Guid.NewGuid()));
            Assert.Equal(42, service.GetSetting<int>(key));

            Db.Scalar("UPDATE portal.applicationsettings SET settingvalue = '43' WHERE settingkey = @p0", key);
            // The row now holds 43 but the read still gives 42, so the first value read is kept
            // and not re-fetched.
            Assert.Equal(42, service.GetSetting<int>(key));
        }

        [Fact]
        public void AReportIsStoredEncryptedAndReadBack()
        {
            var persistence = Loaded.Locator.GetService<IReportHistoryPersistence>();
            // A non-ASCII character plus 5000 filler characters exercise both the text encoding
            // and a long payload.
            string report = "<report driver=\"Zoë\">" + new string('x', 5000) + "</report>";

            int id = persistence.InsertReportHistory(12, report, 3);

            // The raw column must differ from the plain report, and reading back through the
            // persistence layer must restore it exactly.
            Assert.NotEqual(report, Db.Scalar("SELECT reportdata FROM portal.reporthistory WHERE reporthistoryid = @p0", id));
            Assert.Equal(report, persistence.SelectReportHistory(id));
        }

        [Fact]
        public void AnErrorRaisedByTheDatabaseReachesTheCallerAsSqlException()
        {
            var persistence = Loaded.Locator.GetService<IESignaturePersistence>();

            // A null character in the signature makes the database reject the insert. The test
            // expects the raw SqlException, not a wrapped one.
            var error = Assert.Throws<SqlException>(() => persistence.InsertESignature(new ESignature { QuoteId = 1, Signature = "nul\0byte", SignedOn = DateTimeOffset.Now }));

            Assert.Contains("0x00", error.Message);
        }
    }
}
