/*
 * Carries one stored file block: its bytes, hash, number and size, its own long id, the Guid of a
 * file header and a registration time. The properties are plain field wrappers with no checks, so
 * BlockData may be null and BlockSize is not tied to the array's length. A new instance starts
 * with Guid.Empty and DateTime.MinValue.
 */
namespace SOLBELOR.DataLayer.SolbelorTemp
{
	using System;

	/// <summary>
	/// Description of TableFileBlockVO.
	/// </summary>
	public class TableFileBlockVO
	{
		private string _blockHash;
		private byte[] _blockData;
		private DateTime _registered;
		private long _fileBlockId;
		private int _blockNumber;
		private Guid _fileHeaderId;
		private int _blockSize;

		public string BlockHash
		{
			get { return _blockHash; }
			set { _blockHash = value; }
		}

		public byte[] BlockData
		{
			get { return _blockData; }
			set { _blockData = value; }
		}

		public DateTime Registered
		{
			get { return _registered; }
			set { _registered = value; }
		}

		public long FileBlockId
		{
			get { return _fileBlockId; }
			set { _fileBlockId = value; }
		}

		public int BlockNumber
		{
			get { return _blockNumber; }
			set { _blockNumber = value; }
		}

		public Guid FileHeaderId
		{
			get { return _fileHeaderId; }
			set { _fileHeaderId = value; }
		}

		public int BlockSize
		{
			get { return _blockSize; }
			set { _blockSize = value; }
		}
	}
}
