/*
 * Holds the serializable snapshot record of a licensed installation in four cumulative versions,
 * each subclass adding fields to its base, and upgrades any older record to V4. The helper chains
 * conversion constructors from V1 to V2 to V3 to V4. Each step marks the fields the older record
 * never had with an Ignore flag set to true, so a consumer can tell missing data from empty data.
 * Fields a record already had, including its Ignore markers, are carried through unchanged.
 */
using System;

namespace HaspAdminServicesData
{
    public static class HaspSnapShotHelper
    {
        /// <summary>
        /// The overload is chosen by the static type of the argument, so a V3 object held in a
        /// HaspSnapShotInformation variable enters here and is rebuilt from its V1 fields only,
        /// with flags and blocked marked ignored.
        /// </summary>
        public static HaspSnapShotInformationV4 ToLatestSnapShotInformation(this HaspSnapShotInformation infoV1)
        {
            return new HaspSnapShotInformationV2(infoV1).ToLatestSnapShotInformation();
        }

        public static HaspSnapShotInformationV4 ToLatestSnapShotInformation(this HaspSnapShotInformationV2 infoV2)
        {
            return new HaspSnapShotInformationV3(infoV2).ToLatestSnapShotInformation();
        }

        public static HaspSnapShotInformationV4 ToLatestSnapShotInformation(this HaspSnapShotInformationV3 infoV3)
        {
            return new HaspSnapShotInformationV4(infoV3);
        }
    }

    /// <summary>
    /// The first version; every later version derives from it and passes these fields to its
    /// constructor.
    /// </summary>
    [Serializable]
    public class HaspSnapShotInformation
    {
        public HaspSnapShotInformation(
            ushort databaseId, 
            ushort license, 
            string customerName, 
            byte[] snapShot,
            string snapShotHash, 
            string ipAddress, 
            string trussConVersion, 
            string roofConVersion, 
            string pamirVersion, 
            string pamirLastLaunch, 
            string expirationDate)
        {
            DatabaseId = databaseId;
            License = license;
            CustomerName = customerName;
            SnapShot = snapShot;
            SnapShotHash = snapShotHash;
            IpAddress = ipAddress;
            TrussConVersion = trussConVersion;
            RoofConVersion = roofConVersion;
            PamirVersion = pamirVersion;
            PamirLastLaunch = pamirLastLaunch;
            ExpirationDate = expirationDate;
        }

        /// <summary>
        /// Declared uint but assigned only from a ushort constructor parameter, so it always fits
        /// back into the ushort casts that the conversion constructors apply.
        /// </summary>
        public uint DatabaseId { get; private set; }
        public ushort License { get; private set; }
        public string CustomerName { get; private set; }
        public byte[] SnapShot { get; private set; }
        public string SnapShotHash { get; private set; }
        public string IpAddress { get; private set; }
        public string TrussConVersion { get; private set; }
        public string RoofConVersion { get; private set; }
        public string PamirVersion { get; private set; }
        public string PamirLastLaunch { get; private set; }
        public string ExpirationDate { get; private set; }
    }

    /// <summary>
    /// Version 2 adds a blocked state and a flags string, plus public Ignore markers that say
    /// whether those two fields carry real data.
    /// </summary>
    [Serializable]
    public class HaspSnapShotInformationV2 : HaspSnapShotInformation
    {
        public HaspSnapShotInformationV2(
            ushort databaseId,
            ushort license,
            string customerName, 
            byte[] snapShot, 
            string snapShotHash, 
            string ipAddress,
            string trussConVersion, 
            string roofConVersion, 
            string pamirVersion, 
            string pamirLastLaunch, 
            string expirationDate,
            bool isBlocked, 
            string flagsString)
            : base(databaseId, license, customerName, snapShot, snapShotHash, ipAddress, trussConVersion, roofConVersion,
                pamirVersion, pamirLastLaunch, expirationDate)
        {
            // Stored as a ushort, 1 for blocked and 0 otherwise; the V3 constructors turn it back
            // into a bool by comparing it with 1.
            IsBlocked = (ushort) (isBlocked ? 1 : 0);
            FlagsString = flagsString;
        }

        /// <summary>
        /// Upgrade from V1: IsBlocked keeps its default 0 and FlagsString stays null, so both
        /// Ignore markers are set to show those values were never supplied.
        /// </summary>
        public HaspSnapShotInformationV2(HaspSnapShotInformation info)
            : base(
                (ushort) info.DatabaseId, 
                info.License, 
                info.CustomerName, 
                info.SnapShot, 
                info.SnapShotHash, 
                info.IpAddress, 
                info.TrussConVersion,
                info.RoofConVersion, 
                info.PamirVersion, 
                info.PamirLastLaunch, 
                info.ExpirationDate)
        {
            IgnoreFlags = IgnoreBlocked = true;
        }

        public ushort IsBlocked { get; private set; }
        public string FlagsString { get; private set; }
        /// <summary>
        /// False after the full constructor, which leaves them at their default, and true after an
        /// upgrade from V1. Their public setters let a consumer change them after construction.
        /// </summary>
        public bool IgnoreFlags { get; set; }
        public bool IgnoreBlocked { get; set; }
    }

    /// <summary>
    /// Version 3 adds the last TrussCon launch and a last-usage value, each with its own Ignore
    /// marker.
    /// </summary>
    [Serializable]
    public class HaspSnapShotInformationV3 : HaspSnapShotInformationV2
    {
        public HaspSnapShotInformationV3(ushort databaseId, 
            ushort license, 
            string customerName, 
            byte[] snapShot,
            string snapShotHash, 
            string ipAddress, 
            string trussConVersion, 
            string roofConVersion, 
            string pamirVersion,
            string pamirLastLaunch, 
            string expirationDate, 
            bool isBlocked, 
            string flagsString,
            string trussConLastLaunched,
            string lastUsage) : base(
                databaseId, 
                license, 
                customerName, 
                snapShot,
                snapShotHash, 
                ipAddress, 
                trussConVersion, 
                roofConVersion, 
                pamirVersion,
                pamirLastLaunch, 
                expirationDate, 
                isBlocked, 
                flagsString)
        {
            TrussConLastLaunched = trussConLastLaunched;
            LastUsage = lastUsage;
        }

        /// <summary>
        /// Upgrading from V2 carries the V2 ignore markers over from the source; the new V3 fields are
        /// marked ignored.
        /// </summary>
        public HaspSnapShotInformationV3(HaspSnapShotInformationV2 info) : base(
                (ushort) info.DatabaseId, 
                info.License, 
                info.CustomerName, 
                info.SnapShot, 
                info.SnapShotHash, 
                info.IpAddress, 
                info.TrussConVersion,
                info.RoofConVersion, 
                info.PamirVersion, 
                info.PamirLastLaunch, 
                info.ExpirationDate, 
                info.IsBlocked == 1, 
                info.FlagsString)
        {
            IgnoreFlags = info.IgnoreFlags;
            IgnoreBlocked = info.IgnoreBlocked;
            // TrussConLastLaunched and LastUsage stay null on this path.
            IgnoreTrussConLastLaunched = IgnoreLastUsage = true;
        }

        /// <summary>
        /// Copy constructor that keeps every V3 field and marker; V4's upgrade constructor relies
        /// on it, so a V3 source reaches V4 with its data intact.
        /// </summary>
        public HaspSnapShotInformationV3(HaspSnapShotInformationV3 other)
            : base((ushort)other.DatabaseId,
                other.License,
                other.CustomerName,
                other.SnapShot,
                other.SnapShotHash,
                other.IpAddress,
                other.TrussConVersion,
                other.RoofConVersion,
                other.PamirVersion,
                other.PamirLastLaunch,
                other.ExpirationDate,
                other.IsBlocked == 1,
                other.FlagsString)
        {
            IgnoreFlags = other.IgnoreFlags;
            IgnoreBlocked = other.IgnoreBlocked;
            TrussConLastLaunched = other.TrussConLastLaunched;
            IgnoreTrussConLastLaunched = other.IgnoreTrussConLastLaunched;
            LastUsage = other.LastUsage;
            IgnoreLastUsage = other.IgnoreLastUsage;
        }

        public string TrussConLastLaunched { get; private set; }
        public string LastUsage { get; private set; }
        public bool IgnoreTrussConLastLaunched { get; set; }
        public bool IgnoreLastUsage { get; set; }
    }

    // V1 -> V2 : added flags and blocked
    // V2 -> V3 : added last usage time for pay per usage support

    [Serializable]
    public class HaspSnapShotInformationV4 : HaspSnapShotInformationV3
    {
        /// <summary>
        /// Version 4 adds a time allowance string; this full constructor leaves IgnoreTimeAllowance
        /// at false.
        /// </summary>
        public HaspSnapShotInformationV4(ushort databaseId,
            ushort license,
            string customerName,
            byte[] snapShot,
            string snapShotHash,
            string ipAddress,
            string trussConVersion,
            string roofConVersion,
            string pamirVersion,
            string pamirLastLaunch,
            string expirationDate,
            bool isBlocked,
            string flagsString,
            string trussConLastLaunched,
            string lastUsage,
            string timeAllowance) : base(
                databaseId,
                license,
                customerName,
                snapShot,
                snapShotHash,
                ipAddress,
                trussConVersion,
                roofConVersion,
                pamirVersion,
                pamirLastLaunch,
                expirationDate,
                isBlocked,
                flagsString,
                trussConLastLaunched,
                lastUsage)
        {
            TimeAllowance = timeAllowance;
        }

        /// <summary>
        /// Upgrade from V3 through the V3 copy constructor: all earlier fields and markers survive,
        /// and TimeAllowance stays null and is marked ignored.
        /// </summary>
        public HaspSnapShotInformationV4(HaspSnapShotInformationV3 other) : base(other)
        {
            IgnoreTimeAllowance = true;
        }

        /// <summary>
        /// Unlike the older fields, TimeAllowance has a public setter, so it can be filled in after
        /// an upgrade; IgnoreTimeAllowance must then be cleared separately.
        /// </summary>
        public string TimeAllowance { get; set; }
        public bool IgnoreTimeAllowance { get; set; }
    }

    /// <summary>
    /// None is the first member, so a default PayPerUsageModel value is None.
    /// </summary>
    public enum PayPerUsageModel
    {
        None,
        TimeConsumption,
        TimeDepot,
     }
}
