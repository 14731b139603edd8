namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// Progress stages of a download that is unpacked after it arrives, as a percentage of
	/// TaskCompleted.
	/// </summary>
	public enum ComponentTaskState
	{
		AsuminZeroPercent = 0,
		AsuminTenPercent = 10,
		AsumingSeventyPercent = 70,
		DecryptionProgress = 80,
		UnCompressionProgress = 90,
		TaskCompleted = 100
	}
}
