/*
 * Tests an encryption round trip, the DataRow helpers, and the cache shared between persistence
 * instances, including its expiry.
 */
using System;
using System.Data;
using CysaRio.CoreLogic.Persistence;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using CysaRio.Helpers.Encryption;
using Xunit;

namespace CysaRio.Tests
{
    public class HelperTests
    {
        [Fact]
        public void EncryptedTextDecryptsWithItsKeyOnly()
        {
            string stored = DbEncryption.Encrypt("123-45-6789", "key one");

            Assert.NotEqual("123-45-6789", stored);
            Assert.Equal("123-45-6789", DbEncryption.Decrypt(stored, "key one"));

            string wrong = null;
            // A wrong key may throw a CryptographicException, which leaves wrong null, or it may
            // return some other text. Either way the result must not equal the original.
            try { wrong = DbEncryption.Decrypt(stored, "key two"); } catch (System.Security.Cryptography.CryptographicException) { }
            Assert.NotEqual("123-45-6789", wrong);
        }

        [Fact]
        public void RowsAreReadByNameIgnoringCase()
        {
            var table = new DataTable();
            table.Columns.Add("quoteid", typeof(int));
            table.Columns.Add("requestid", typeof(string));
            // The test expects a DBNull in requestid and an absent PolicyId column both to count
            // as null or missing, with column names matched regardless of case.
            DataRow row = table.Rows.Add(7, DBNull.Value);

            Assert.False(row.IsNullOrMissing("QuoteId"));
            Assert.True(row.IsNullOrMissing("RequestId"));
            Assert.True(row.IsNullOrMissing("PolicyId"));

            dynamic map = row.AsDynamic();
            int quoteId = map.QuoteId;
            Assert.Equal(7, quoteId);
            Assert.Null(map.RequestId);
            // Clone copies the columns but no rows, so the copied table counts as empty.
            Assert.True(table.Clone().IsNullOrEmpty());
        }

        [Fact]
        public void CachedEntriesExpireAndBypassCacheSkipsThem()
        {
            // These are two separate instances from the locator. What the first caches the second
            // reads, so the cache is shared between them.
            var first = (AbstractPersistence)Loaded.Locator.GetService<IReportHistoryPersistence>();
            var second = (AbstractPersistence)Loaded.Locator.GetService<IReportHistoryPersistence>();
            first.ToCache("report", "text");

            Assert.Equal("text", second.FromCache<string>("report"));

            second.BypassCache = true;
            Assert.Null(second.FromCache<string>("report"));

            // The clock is swapped for one that reads Minutes + 1 ahead, so 21 minutes when
            // Minutes is 20. It is put back in finally, so later tests see the real time even if
            // the assertion fails.
            var clock = CacheContainer.Now;
            try
            {
                DateTime later = DateTime.UtcNow.AddMinutes(first.Minutes + 1);
                CacheContainer.Now = () => later;
                Assert.Null(first.FromCache<string>("report"));
            }
            finally
            {
                CacheContainer.Now = clock;
            }
        }
    }
}
