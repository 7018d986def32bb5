/*
 * Checks that each older snapshot version upgrades to the latest one, keeping the values it has
 * and marking the fields it lacks as ignored.
 */
using HaspAdminServicesData;
using Xunit;

namespace HaspAdminServices.Tests
{
    public class HaspSnapShotHelperTests
    {
        [Fact]
        public void UpgradesAV1SnapShotToTheLatestVersion()
        {
            var infoV1 = new HaspSnapShotInformation(4711, 3, "Customer", new byte[] { 1, 2, 3 }, "hash", "127.0.0.1",
                "5.1", "2.0", "7.3", "2026-12-01", "2027-06-30");

            var info = infoV1.ToLatestSnapShotInformation();

            // Reflection over the first-version type compares every property that type declares,
            // which works because the upgraded object is also a HaspSnapShotInformation.
            foreach (var property in typeof(HaspSnapShotInformation).GetProperties())
                Assert.Equal(property.GetValue(infoV1), property.GetValue(info));
            // A first-version snapshot has no blocked state and none of the later fields, so
            // IsBlocked comes out as 0 and every ignore marker is set.
            Assert.Equal(0, info.IsBlocked);
            Assert.True(info.IgnoreFlags);
            Assert.True(info.IgnoreBlocked);
            Assert.True(info.IgnoreTrussConLastLaunched);
            Assert.True(info.IgnoreLastUsage);
            Assert.True(info.IgnoreTimeAllowance);
        }

        [Fact]
        public void UpgradingAV2SnapShotKeepsItsValuesAndMarkers()
        {
            var infoV2 = new HaspSnapShotInformationV2(4711, 3, "Customer", new byte[] { 1, 2, 3 }, "hash",
                "127.0.0.1", "5.1", "2.0", "7.3", "2026-12-01", "2027-06-30", true, "F1;F2");

            var info = infoV2.ToLatestSnapShotInformation();

            // The blocked flag true becomes 1, and the second-version fields are no longer
            // ignored.
            Assert.Equal(1, info.IsBlocked);
            Assert.Equal("F1;F2", info.FlagsString);
            Assert.False(info.IgnoreFlags);
            Assert.False(info.IgnoreBlocked);
            Assert.True(info.IgnoreTrussConLastLaunched);
            Assert.True(info.IgnoreLastUsage);
            Assert.True(info.IgnoreTimeAllowance);

            // An ignore marker already set on the older snapshot carries through the upgrade.
            infoV2.IgnoreFlags = true;
            Assert.True(infoV2.ToLatestSnapShotInformation().IgnoreFlags);
        }

        [Fact]
        public void UpgradingAV3SnapShotCarriesLastLaunchAndLastUsage()
        {
            var infoV3 = new HaspSnapShotInformationV3(4711, 3, "Customer", new byte[] { 1, 2, 3 }, "hash",
                "127.0.0.1", "5.1", "2.0", "7.3", "2026-12-01", "2027-06-30", false, "F1", "2026-12-10", "2026-12-11");

            var info = infoV3.ToLatestSnapShotInformation();

            // The last-launch and last-usage dates pass through unchanged, while TimeAllowance,
            // which the third version lacks, stays null and ignored.
            Assert.Equal("2026-12-10", info.TrussConLastLaunched);
            Assert.Equal("2026-12-11", info.LastUsage);
            Assert.False(info.IgnoreTrussConLastLaunched);
            Assert.False(info.IgnoreLastUsage);
            Assert.Null(info.TimeAllowance);
            Assert.True(info.IgnoreTimeAllowance);
        }
    }
}
