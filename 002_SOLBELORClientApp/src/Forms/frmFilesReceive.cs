using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// Broadcast packages received and unpacked into the broadcast folder (FindLocation opens it).
    /// </summary>
    public class frmFilesReceive : SolbelorDisplayForm
    {
        public frmFilesReceive()
            : base(EventType.NewBroadcastSOLBELOR, "Archivos recibidos")
        {
            Name = "frmFilesReceive";
        }
    }
}
