using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// Descarga de archivos: the download tasks of the files pending on the server for the inbox.
    /// </summary>
    public class frmSolbelorDownloadFiles : SolbelorDisplayForm
    {
        public frmSolbelorDownloadFiles()
            : base(EventType.Download, "Descarga de archivos")
        {
            Name = "frmSolbelorDownloadFiles";
        }
    }
}
