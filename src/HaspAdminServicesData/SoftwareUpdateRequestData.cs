/*
 * Defines serializable messages for software updates, client messages, pay-per-usage time and
 * license groups. Each class takes all its values in its constructor and exposes them through
 * properties with private setters, so instances are not changed after creation. Filters, versions
 * and license lists stay plain strings, with no parsing or checking here. The collection wrappers
 * keep the sequence they are given as it is.
 */
using System;
using System.Collections.Generic;

namespace HaspAdminServicesData
{
    [Serializable]
    public class SoftwareUpdateRequestData
    {
        /// <summary>
        /// Entries is stored without being enumerated, so a null or empty sequence is accepted as
        /// is.
        /// </summary>
        public SoftwareUpdateRequestData(IEnumerable<SoftwareUpdateRequestEntry> entries)
        {
            Entries = entries;
        }

        public IEnumerable<SoftwareUpdateRequestEntry> Entries { get; private set; }
    }

    [Serializable]
    public class SoftwareUpdateRequestEntry
    {
        public SoftwareUpdateRequestEntry(string software, string version)
        {
            Software = software;
            Version = version;
        }

        public string Software { get; private set; }
        public string Version { get; private set; }
    }

    [Serializable]
    public class SoftwareUpdateAvailableData
    {
        public SoftwareUpdateAvailableData(IEnumerable<SoftwareUpdateAvailableEntry> entries)
        {
            Entries = entries;
        }

        public IEnumerable<SoftwareUpdateAvailableEntry> Entries { get; private set; }
    }

    [Serializable]
    public class ClientMessageData
    {
        public ClientMessageData(IEnumerable<ClientMessageEntry> entries)
        {
            Entries = entries;
        }

        public IEnumerable<ClientMessageEntry> Entries { get; private set; }
    }

    [Serializable]
    public class ClientMessageEntry
    {
        /// <summary>
        /// The flagsFilter parameter is stored in the property named FlagsFilters; the other
        /// filters map one to one by name.
        /// </summary>
        public ClientMessageEntry(
            string caseFilter, 
            string licenseFilter, 
            string licenseGroupFilter, 
            string flagsFilter, 
            string message)
        {
            CaseFilter = caseFilter;
            LicenseFilter = licenseFilter;
            LicenseGroupFilter = licenseGroupFilter;
            FlagsFilters = flagsFilter;
            Message = message;
        }

        public string CaseFilter { get; private set; }
        public string LicenseFilter { get; private set; }
        public string LicenseGroupFilter { get; private set; }
        public string FlagsFilters { get; private set; }
        public string Message { get; private set; }
    }

    [Serializable]
    public class PayPerUsageData
    {
        /// <summary>
        /// Model picks the pay-per-usage scheme from PayPerUsageModel; Time is held as a double,
        /// and no unit or range is enforced here.
        /// </summary>
        public PayPerUsageData(uint databaseId, PayPerUsageModel model, double time)
        {
            DatabaseId = databaseId;
            Model = model;
            Time = time;
        }

        public uint DatabaseId { get; private set; }
        public PayPerUsageModel Model { get; private set; }
        public double Time { get; private set; }
    }

    [Serializable]
    public class TimeDepotResult
    {
        /// <summary>
        /// A plain result holder: the three values are set once here, and nothing in this class
        /// relates AvailableTime to IsTimeDepotEmpty.
        /// </summary>
        public TimeDepotResult(bool needsFlush, double availableTime, bool isTimeDepotEmpty)
        {
            NeedsFlush = needsFlush;
            AvailableTime = availableTime;
            IsTimeDepotEmpty = isTimeDepotEmpty;
        }

        public bool NeedsFlush { get; private set; }
        public double AvailableTime { get; private set; }
        public bool IsTimeDepotEmpty { get; private set; }
    }

    [Serializable]
    public class SoftwareUpdateAvailableEntry
    {
        /// <summary>
        /// Takes ten strings in a fixed order, so swapping two arguments still compiles and the
        /// call must follow the declared order exactly; flagsFilter lands in FlagsFilters, as in
        /// ClientMessageEntry.
        /// </summary>
        public SoftwareUpdateAvailableEntry(
            string software,
            string currentVersionNumber,
            string caseFilter,
            string licenseFilter,
            string licenseGroupFilter,
            string flagsFilter,
            string versionNumber,
            string message,
            string url,
            string urlText)
        {
            Software = software;
            CurrentVersionNumber = currentVersionNumber;
            CaseFilter = caseFilter;
            LicenseFilter = licenseFilter;
            LicenseGroupFilter = licenseGroupFilter;
            FlagsFilters = flagsFilter;
            VersionNumber = versionNumber;
            Message = message;
            Url = url;
            UrlText = urlText;
        }

        public string Software { get; private set; }
        public string CurrentVersionNumber { get; private set; }
            
            
        public string CaseFilter { get; private set; }
        public string LicenseFilter { get; private set; }
        public string LicenseGroupFilter { get; private set; }
        public string FlagsFilters { get; private set; }
        public string VersionNumber { get; private set; }
        public string Message { get; private set; }
        public string Url { get; private set; }
        public string UrlText { get; private set; }
    }

    [Serializable]
    public class LicenseGroup
    {
        /// <summary>
        /// Licenses is one string for the whole group; any splitting of it into single licenses is
        /// left to the caller.
        /// </summary>
        public LicenseGroup(int id, string licenses)
        {
            Id = id;
            Licenses = licenses;
        }

        public int Id { get; private set; }
        public string Licenses { get; private set; }


    }
}
