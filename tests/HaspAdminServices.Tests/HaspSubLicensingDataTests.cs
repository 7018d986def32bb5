/*
 * Checks how HaspSubLicensingData marks a request as a change, a delete or an ignore.
 */
using HaspAdminServicesData;
using Xunit;

namespace HaspAdminServices.Tests
{
    public class HaspSubLicensingDataTests
    {
        [Fact]
        public void AsksForASubLicensingChange()
        {
            // Non-empty data asks for a change, so neither Delete nor Ignore is set.
            var data = new HaspSubLicensingData("sub-licence");

            Assert.Equal("sub-licence", data.Data);
            Assert.False(data.Delete);
            Assert.False(data.Ignore);
        }

        [Fact]
        public void NullOrEmptyDataMeansDelete()
        {
            // Null and empty data both mean delete, as does the ready-made DeleteSet.
            Assert.True(new HaspSubLicensingData(null).Delete);
            Assert.True(new HaspSubLicensingData("").Delete);
            Assert.True(HaspSubLicensingData.DeleteSet.Delete);
            Assert.False(HaspSubLicensingData.DeleteSet.Ignore);
        }

        [Fact]
        public void IgnoreSetIgnoresAndDoesNotDelete()
        {
            // IgnoreSet skips the item without deleting it.
            var data = HaspSubLicensingData.IgnoreSet;

            Assert.True(data.Ignore);
            Assert.False(data.Delete);
        }
    }
}
