/*
 * Describes a batch of update entries for one database id; each entry starts as NotProcessed and
 * SetResult records its outcome afterwards.
 */
using System;
using System.Collections.Generic;

namespace HaspAdminServicesData
{
    [Serializable]
    public class HaspUpdateData
    {
        public HaspUpdateData(uint databaseId, IEnumerable<HaspUpdateEntry> updateEntries)
        {
            DatabaseId = databaseId;
            // The sequence is kept as given, so results written with SetResult show through it
            // only if it yields the same entry objects on every enumeration, as a list or array
            // does.
            UpdateEntries = updateEntries;
        }

        public uint DatabaseId { get; private set; }
        public IEnumerable<HaspUpdateEntry> UpdateEntries { get; private set; }
    }

    [Serializable]
    public class HaspUpdateEntry
    {
        public HaspUpdateEntry(int updateId, string updateContent, string message)
        {
            UpdateId = updateId;
            UpdateContent = updateContent;
            Message = message;
            Result = UpdateResult.NotProcessed;
        }

        public int UpdateId { get; private set; }
        public string UpdateContent { get; private set; }
        public string Message { get; private set; }
        public UpdateResult Result { get; private set; }


        public void SetResult(UpdateResult result)
        {
            Result = result;
        }

        public enum UpdateResult
        {
            NotProcessed,
            Success,
            OperationFailed,
            VerificationFailed,
            UnknownFailure
        }
    }
}
