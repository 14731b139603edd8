/*
 * Carries a file row as plain values with no logic: each setter stores what it is given, so an
 * unset instance has 0 in every number, null in the strings, Guid.Empty in FileGuid and
 * DateTime.MinValue in both dates.
 */
using System;

namespace SOLBELOR.DataLayer
{
    /// <summary>
    /// A file of the old SOLBELOR (incoming or outgoing): its name, hash, size and blocks, the
    /// inboxes it goes between, where it is stored and its status.
    /// </summary>
    public class TableFileInVO
    {
        #region Propiedades
        /// <summary>
        /// BlockCount, BlockMax and BlockSize are stored independently, and none is derived from
        /// another or from FileSize, so a caller that changes one has to keep the others in step.
        /// </summary>
        private int _blockCount;
        public int BlockCount
        {
            get { return _blockCount; }
            set { _blockCount = value; }
        }

        private int _blockMax;
        public int BlockMax
        {
            get { return _blockMax; }
            set { _blockMax = value; }
        }

        private int _blockSize;
        public int BlockSize
        {
            get { return _blockSize; }
            set { _blockSize = value; }
        }

        private Guid _fileGuid;
        public Guid FileGuid
        {
            get { return _fileGuid; }
            set { _fileGuid = value; }
        }

        private string _fileHash;
        public string FileHash
        {
            get { return _fileHash; }
            set { _fileHash = value; }
        }

        private int _fileInId;
        public int FileInId
        {
            get { return _fileInId; }
            set { _fileInId = value; }
        }

        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// FileSize is an int, so it holds at most 2,147,483,647 bytes, just under 2 GiB, and a
        /// longer length cannot be stored here.
        /// </summary>
        private int _fileSize;
        public int FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        private int _toInboxId;
        public int ToInboxId
        {
            get { return _toInboxId; }
            set { _toInboxId = value; }
        }

        private int _fromInboxId;
        public int FromInboxId
        {
            get { return _fromInboxId; }
            set { _fromInboxId = value; }
        }

        private DateTime _lastTransmitDate;
        public DateTime LastTransmitDate
        {
            get { return _lastTransmitDate; }
            set { _lastTransmitDate = value; }
        }

        private string _path;
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        private DateTime _registeredDate;
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }

        /// <summary>
        /// Status is a bare int with no values defined or checked here, so its meaning rests on the
        /// code that reads and writes the row.
        /// </summary>
        private int _status;
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _idStorageLocation;
        public int IdStorageLocation
        {
            get { return _idStorageLocation; }
            set { _idStorageLocation = value; }
        }
        #endregion
    }
}
