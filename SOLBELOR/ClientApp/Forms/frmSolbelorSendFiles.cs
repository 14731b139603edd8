using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// Envío de archivos: the send tasks of the files put in the modules' send folders.
    /// </summary>
    public class frmSolbelorSendFiles : SolbelorDisplayForm
    {
        public frmSolbelorSendFiles()
            : base(EventType.Send, "Envío de archivos")
        {
            Name = "frmSolbelorSendFiles";
        }
    }
}
