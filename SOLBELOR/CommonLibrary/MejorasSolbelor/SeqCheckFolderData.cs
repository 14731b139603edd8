namespace SOLBELOR.CommonLibrary.MejorasSolbelor
{
    /// <summary>
    /// A folder that CheckAllMonitoredFolders scans in turn.
    /// </summary>
    public class SeqCheckFolderData
    {
        public CheckActionEnum Action { get; set; }

        public string Filter { get; set; }

        public string Path { get; set; }

        public SolbelorConfigModule Vcm { get; set; }

        public bool IncludeSubDirectories { get; set; }
    }
}
