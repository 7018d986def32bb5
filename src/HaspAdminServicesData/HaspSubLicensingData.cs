/*
 * Carries a sub-licensing string with two markers: Delete, set when the data is null or empty, and
 * Ignore, which the static IgnoreSet provides.
 */
using System;

namespace HaspAdminServicesData
{
    [Serializable]
    public class HaspSubLicensingData
    {
        private HaspSubLicensingData()
        {
        }

        public HaspSubLicensingData(string data)
        {
            Ignore = false;
            Delete = string.IsNullOrEmpty(data);
            Data = data;
        }

        public bool Delete { get; set; }
        public bool Ignore { get; set; }
        public string Data { get; set; }

        /// <summary>
        /// Each access builds a new instance, so changing one returned object never affects the
        /// next.
        /// </summary>
        public static HaspSubLicensingData IgnoreSet { get { return new HaspSubLicensingData { Ignore = true }; } }
        public static HaspSubLicensingData DeleteSet { get { return new HaspSubLicensingData { Delete = true }; } }
    }
}
