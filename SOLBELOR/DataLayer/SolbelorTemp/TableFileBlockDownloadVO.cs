/*
 * Carries one numbered block of data with its hash and size, keyed to a long RequestDownloadId.
 * Each property is a plain field wrapper with no validation, so BlockData may be null and nothing
 * ties BlockSize to the array's length.
 */
namespace SOLBELOR.DataLayer.SolbelorTemp
{
	/// <summary>
	/// Description of TableFileBlockDownloadVO.
	/// </summary>
	public class TableFileBlockDownloadVO
	{
		private string _blockHash;
		private byte[] _blockData;
		private int _blockNumber;
		private long _requestDownloadId;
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

		public int BlockNumber
		{
			get { return _blockNumber; }
			set { _blockNumber = value; }
		}

		public long RequestDownloadId
		{
			get { return _requestDownloadId; }
			set { _requestDownloadId = value; }
		}

		public int BlockSize
		{
			get { return _blockSize; }
			set { _blockSize = value; }
		}
	}
}
