using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    /// <summary>
    /// Contains information about a specific pending file.
    /// </summary>
    [DataContractAttribute]
    public class PendingFile
    {
        private long _IdDownloadRequest;
        /// <summary>
        /// Defaults to Guid.Empty when the sender omits it, which looks the same as an explicit
        /// empty Guid.
        /// </summary>
        private Guid _IdFileHeader;
        /// <summary>
        /// Strings stay null when the sender omits them, so readers must handle a null FileName,
        /// FileHash or ModuleName.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// A long, unlike the int FileSize of RegisterFileRequest, so sizes above 2,147,483,647
        /// bytes fit here but not in a registration.
        /// </summary>
        private long _FileSize;
        private string _FileHash;
        /// <summary>
        /// When omitted, this deserializes as the enum's zero value.
        /// </summary>
        private SOLBELOR.CommonLibrary.FileType _FileType;
        private string _ModuleName;
        /// <summary>
        /// Id of the pending file
        /// </summary>
        [DataMemberAttribute]
        public long IdDownloadRequest
        {
            set { this._IdDownloadRequest = value; }
            get { return this._IdDownloadRequest; }
        }

        /// <summary>
        /// Id of the pending file's file header
        /// </summary>
        [DataMemberAttribute]
        public Guid IdFileHeader
        {
            set { this._IdFileHeader = value; }
            get { return this._IdFileHeader; }
        }

        /// <summary>
        /// Name of the file
        /// </summary>
        [DataMemberAttribute]
        public string FileName
        {
            set { this._FileName = value; }
            get { return this._FileName; }
        }

        /// <summary>
        /// Size of the file in bytes
        /// </summary>
        [DataMemberAttribute]
        public long FileSize
        {
            set { this._FileSize = value; }
            get { return this._FileSize; }
        }

        /// <summary>
        /// Hash of the file
        /// </summary>
        [DataMemberAttribute]
        public string FileHash
        {
            set { this._FileHash = value; }
            get { return this._FileHash; }
        }

        /// <summary>
        /// Type of the file
        /// </summary>
        [DataMemberAttribute]
        public SOLBELOR.CommonLibrary.FileType FileType
        {
            set { this._FileType = value; }
            get { return this._FileType; }
        }

        /// <summary>
        /// Module that the file belongs to
        /// </summary>
        [DataMemberAttribute]
        public string ModuleName
        {
            set { this._ModuleName = value; }
            get { return this._ModuleName; }
        }
    }
}
