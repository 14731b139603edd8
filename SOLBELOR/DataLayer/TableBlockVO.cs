/*
 * Holds one block of a file as text data, with its date, GUID, hash, id, sequence number, size and
 * owning file id. All are plain properties without validation.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableBlockVO
    {
        #region Propiedades
        /// <summary>
        /// Here the block content is a string, unlike TableFileBlock_ControlVO.BlockData, which is
        /// a byte array; this class does no encoding or decoding.
        /// </summary>
        private string _blockData;
        public string BlockData
        {
            get { return _blockData; }
            set { _blockData = value; }
        }

        private DateTime _blockDate;
        public DateTime BlockDate
        {
            get { return _blockDate; }
            set { _blockDate = value; }
        }

        /// <summary>
        /// Guid.Empty until assigned; nothing here generates a new Guid.
        /// </summary>
        private Guid _blockGuid;
        public Guid BlockGuid
        {
            get { return _blockGuid; }
            set { _blockGuid = value; }
        }

        private string _blockHash;
        public string BlockHash
        {
            get { return _blockHash; }
            set { _blockHash = value; }
        }

        private int _blockId;
        public int BlockId
        {
            get { return _blockId; }
            set { _blockId = value; }
        }

        private int _blockSequence;
        public int BlockSequence
        {
            get { return _blockSequence; }
            set { _blockSequence = value; }
        }

        /// <summary>
        /// Stored apart from BlockData and not derived from its length.
        /// </summary>
        private int _blockSize;
        public int BlockSize
        {
            get { return _blockSize; }
            set { _blockSize = value; }
        }

        private int _fileId;
        public int FileId
        {
            get { return _fileId; }
            set { _fileId = value; }
        }
        #endregion
    }
}
