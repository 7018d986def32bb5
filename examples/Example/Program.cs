/*
 * Builds a first-version snapshot from fixed sample values, upgrades it to the latest snapshot
 * form, prints its fields with their ignore markers, and logs the upgrade. Nullable strings are
 * wrapped with Option.From, so a missing value prints as "null" instead of a blank.
 */
using System;
using System.Linq;
using HaspAdminServices.DatabaseConnection;
using HaspAdminServicesData;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // FirstOrDefault gives null when no argument is passed, From turns that null into
            // None, and Or then supplies the fallback name.
            var customerName = Option.From(args.FirstOrDefault()).Or("Unknown customer");

            var infoV1 = new HaspSnapShotInformation(4711, 3, customerName, new byte[] { 1, 2, 3 }, "hash",
                "127.0.0.1", "5.1", "2.0", "7.3", "2026-12-01", "2027-06-30");
            var info = infoV1.ToLatestSnapShotInformation();

            Console.WriteLine("Customer {0}, database {1}, license {2}, expires {3}",
                info.CustomerName, info.DatabaseId, info.License, info.ExpirationDate);
            Console.WriteLine("Blocked {0} (ignored: {1}), flags {2} (ignored: {3})",
                info.IsBlocked, info.IgnoreBlocked, Option.From(info.FlagsString), info.IgnoreFlags);
            Console.WriteLine("TrussCon last launched {0} (ignored: {1}), last usage {2} (ignored: {3})",
                Option.From(info.TrussConLastLaunched), info.IgnoreTrussConLastLaunched,
                Option.From(info.LastUsage), info.IgnoreLastUsage);
            Console.WriteLine("Time allowance {0} (ignored: {1})",
                Option.From(info.TimeAllowance), info.IgnoreTimeAllowance);

            FileLogger.Log("Upgraded the snapshot of {0} to V4", info.CustomerName);
        }
    }
}
