/*
 * Returns the outcome of a registration attempt as a serializable record: a result code, a
 * snapshot byte array and an optional message that is null when omitted.
 */
using System;

namespace HaspAdminServicesData
{
    [Serializable]
    public class HaspRegistrationData
    {
        public HaspRegistrationData(RegistrationResult result, byte[] snapShot, string message = null)
        {
            Result = result;
            SnapShot = snapShot;
            Message = message;
        }

        public RegistrationResult Result { get; private set; }
        public byte[] SnapShot { get; private set; }
        public string Message { get; private set; }

        /// <summary>
        /// Success comes first, so an unset RegistrationResult reads as Success.
        /// </summary>
        public enum RegistrationResult
        {
            Success,
            Failed,
            LicenseNotFound,
        }
    }
}
