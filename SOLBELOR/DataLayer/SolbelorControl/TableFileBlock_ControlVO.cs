/*
 * Describes one block of a file: its raw bytes, hash, status, number and size, the id of the file
 * header it belongs to, a download flag and a registration time. Every property is a direct field
 * accessor with no checks.
 */
using System;

namespace SOLBELOR.DataLayer.SolbelorControl
{
    public class TableFileBlock_ControlVO
    {
        #region Propiedades
        private long _blockId;
        public long BlockId
        {
            get { return _blockId; }
            set { _blockId = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself, not a copy, so writing into the returned
        /// bytes changes this block's data. Null until set.
        /// </summary>
        private Byte[] _blockData;
        public Byte[] BlockData
        {
            get { return _blockData; }
            set { _blockData = value; }
        }

        private string _blockHash;
        public string BlockHash
        {
            get { return _blockHash; }
            set { _blockHash = value; }
        }

        private int _blockStatus;
        public int BlockStatus
        {
            get { return _blockStatus; }
            set { _blockStatus = value; }
        }

        private int _blockNumber;
        public int BlockNumber
        {
            get { return _blockNumber; }
            set { _blockNumber = value; }
        }

        /// <summary>
        /// Stored separately from BlockData, so nothing here makes BlockSize equal
        /// BlockData.Length.
        /// </summary>
        private int _blockSize;
        public int BlockSize
        {
            get { return _blockSize; }
            set { _blockSize = value; }
        }

        /// <summary>
        /// Links the block to its header by id. Like BlockId, it is a long.
        /// </summary>
        private long _fileHeaderId;
        public long FileHeaderId
        {
            get { return _fileHeaderId; }
            set { _fileHeaderId = value; }
        }

        private bool _isDownload;
        public bool IsDownload
        {
            get { return _isDownload; }
            set { _isDownload = value; }
        }

        /// <summary>
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime _registered;
        public DateTime Registered
        {
            get { return _registered; }
            set { _registered = value; }
        }
        #endregion
    }
}
