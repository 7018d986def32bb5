/*
 * Checks that HaspUpdateData keeps its database id and reports the result set on each of its
 * entries.
 */
using System.Linq;
using HaspAdminServicesData;
using Xunit;

namespace HaspAdminServices.Tests
{
    public class HaspUpdateDataTests
    {
        [Fact]
        public void ReportsTheOutcomeOfEachUpdate()
        {
            var entries = new[]
            {
                new HaspUpdateEntry(1, "content 1", "message 1"),
                new HaspUpdateEntry(2, "content 2", "message 2")
            };
            var data = new HaspUpdateData(4711, entries);

            // Every entry starts as NotProcessed.
            Assert.All(data.UpdateEntries, o => Assert.Equal(HaspUpdateEntry.UpdateResult.NotProcessed, o.Result));

            // Results set on the original array show up through data.UpdateEntries, so the data
            // holds these same entry objects.
            entries[0].SetResult(HaspUpdateEntry.UpdateResult.Success);
            entries[1].SetResult(HaspUpdateEntry.UpdateResult.VerificationFailed);

            // The u suffix matches the unsigned type of DatabaseId.
            Assert.Equal(4711u, data.DatabaseId);
            Assert.Equal(new[] { HaspUpdateEntry.UpdateResult.Success, HaspUpdateEntry.UpdateResult.VerificationFailed },
                data.UpdateEntries.Select(o => o.Result));
        }
    }
}
