/*
 * Round-trips one instance of each message type through DataContractSerializer and checks that
 * every public property comes back equal. The comparison walks the object graph recursively over
 * plain values, sequences and nested objects, so entry arrays and the snapshot bytes are checked
 * item by item.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using HaspAdminServicesData;
using Xunit;

namespace HaspAdminServices.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void EveryMessageComesBackWithAllItsValues()
        {
            var snapShot = new byte[] { 1, 2, 3 };
            // The ignore markers are set to true, away from their defaults, so the round trip
            // proves they are written and not just left at their default.
            var v2 = new HaspSnapShotInformationV2(11, 12, "customer 2", snapShot, "hash 2", "ip 2", "truss 2",
                "roof 2", "pamir 2", "launch 2", "expires 2", true, "flags 2") { IgnoreFlags = true, IgnoreBlocked = true };
            var v3 = new HaspSnapShotInformationV3(21, 22, "customer 3", snapShot, "hash 3", "ip 3", "truss 3",
                "roof 3", "pamir 3", "launch 3", "expires 3", true, "flags 3", "truss launch 3", "usage 3")
            {
                IgnoreFlags = true, IgnoreBlocked = true, IgnoreTrussConLastLaunched = true, IgnoreLastUsage = true
            };
            var v4 = new HaspSnapShotInformationV4(31, 32, "customer 4", snapShot, "hash 4", "ip 4", "truss 4",
                "roof 4", "pamir 4", "launch 4", "expires 4", true, "flags 4", "truss launch 4", "usage 4", "allowance 4")
            {
                IgnoreFlags = true, IgnoreBlocked = true, IgnoreTrussConLastLaunched = true, IgnoreLastUsage = true,
                IgnoreTimeAllowance = true
            };
            var updateEntry = new HaspUpdateEntry(7, "update", "update message");
            // A non-default result shows that Result also survives serialization.
            updateEntry.SetResult(HaspUpdateEntry.UpdateResult.OperationFailed);

            var messages = new object[]
            {
                new HaspRegistrationData(HaspRegistrationData.RegistrationResult.LicenseNotFound, snapShot, "registration"),
                new HaspSnapShotInformation(1, 2, "customer 1", snapShot, "hash 1", "ip 1", "truss 1", "roof 1",
                    "pamir 1", "launch 1", "expires 1"),
                v2,
                v3,
                v4,
                new HaspSubLicensingData("sub-licence") { Ignore = true },
                new HaspUpdateData(41, new[] { updateEntry }),
                new SoftwareUpdateRequestData(new[] { new SoftwareUpdateRequestEntry("software", "1.2") }),
                new SoftwareUpdateAvailableData(new[]
                {
                    new SoftwareUpdateAvailableEntry("software", "1.2", "case", "licence", "group", "flags", "1.3",
                        "available", "url", "url text")
                }),
                new ClientMessageData(new[] { new ClientMessageEntry("case", "licence", "group", "flags", "client") }),
                new PayPerUsageData(51, PayPerUsageModel.TimeDepot, 1.5),
                new TimeDepotResult(true, 2.5, true),
                new LicenseGroup(61, "1;2;3")
            };

            foreach (var message in messages)
            {
                // A serializer is built for each runtime type, since each message has its own
                // contract.
                var serializer = new DataContractSerializer(message.GetType());
                using (var stream = new MemoryStream())
                {
                    serializer.WriteObject(stream, message);
                    // The stream is rewound so that reading starts at the written data.
                    stream.Position = 0;
                    AssertSameValues(message, serializer.ReadObject(stream));
                }
            }
        }

        /// <summary>
        /// Null, strings, primitives and enums compare by value. Sequences compare by count and
        /// then item by item. Any other object must have the same exact type, and then each public
        /// instance property is compared in turn.
        /// </summary>
        static void AssertSameValues(object expected, object actual)
        {
            // Strings are caught here, before the sequence branch, so they compare as a whole
            // rather than character by character.
            if (expected == null || expected is string || expected.GetType().IsPrimitive || expected.GetType().IsEnum)
            {
                Assert.Equal(expected, actual);
                return;
            }

            var sequence = expected as IEnumerable;
            if (sequence != null)
            {
                var expectedItems = sequence.Cast<object>().ToList();
                // IsAssignableFrom fails unless the copy is also a sequence, and it returns the
                // copy so its items can be listed.
                var actualItems = Assert.IsAssignableFrom<IEnumerable>(actual).Cast<object>().ToList();
                Assert.Equal(expectedItems.Count, actualItems.Count);
                for (var i = 0; i < expectedItems.Count; i++) AssertSameValues(expectedItems[i], actualItems[i]);
                return;
            }

            // The exact type check comes first, so a copy of another type fails here instead of
            // during the property reads.
            Assert.IsType(expected.GetType(), actual);
            foreach (var property in expected.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                AssertSameValues(property.GetValue(expected), property.GetValue(actual));
        }
    }
}
