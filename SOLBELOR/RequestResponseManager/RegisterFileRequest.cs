using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    /// <summary>
    /// Defines a request to upload the header of a file for a given application
    /// </summary>
    [DataContractAttribute]
    public class RegisterFileRequest : Request
    {
        /// <summary>
        /// Ids default to 0 when a caller leaves them unset; nothing in this class checks them.
        /// </summary>
        private int _IdApplication;
        private int _IdFileExtension;
        private string _FileName;
        private string _FileHash;
        /// <summary>
        /// An int holds at most 2,147,483,647 bytes (just under 2 GiB), while PendingFile.FileSize
        /// is a long.
        /// </summary>
        private int _FileSize;
        /// <summary>
        /// Stored as sent; no relation to FileSize is enforced in this class.
        /// </summary>
        private int _BlockCount;
        /// <summary>
        /// When omitted, this deserializes as the enum's zero value rather than failing.
        /// </summary>
        private SOLBELOR.CommonLibrary.FileType _FileType;

        /// <summary>
        /// Id of the calling application
        /// </summary>
        [DataMemberAttribute]
        public int IdApplication
        {
            set { this._IdApplication = value; }
            get { return this._IdApplication; }
        }

        /// <summary>
        /// File's extension
        /// </summary>
        [DataMemberAttribute]
        public int IdFileExtension
        {
            set { this._IdFileExtension = value; }
            get { return this._IdFileExtension; }
        }

        /// <summary>
        /// Name of the file (without extension)
        /// </summary>
        [DataMemberAttribute]
        public string FileName
        {
            set { this._FileName = value; }
            get { return this._FileName; }
        }

        /// <summary>
        /// File hash
        /// </summary>
        [DataMemberAttribute]
        public string FileHash
        {
            set { this._FileHash = value; }
            get { return this._FileHash; }
        }

        /// <summary>
        /// File size in bytes
        /// </summary>
        [DataMemberAttribute]
        public int FileSize
        {
            set { this._FileSize = value; }
            get { return this._FileSize; }
        }

        /// <summary>
        /// Number of blocks
        /// </summary>
        [DataMemberAttribute]
        public int BlockCount
        {
            set { this._BlockCount = value; }
            get { return this._BlockCount; }
        }

        /// <summary>
        /// Defines the type of file you request an update for i.e., Binary, DocumentImage etc.
        /// </summary>
        [DataMemberAttribute]
        public SOLBELOR.CommonLibrary.FileType FileType
        {
            set { this._FileType = value; }
            get { return this._FileType; }
        }
    }
}
