using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// The BROADCAST screen, which no button opens. It follows EventType.Other, which no task
    /// raises, so it lists nothing: a broadcast package shows on the download screen (or on Alterna
    /// when dropped in the Broadcast folder), and NewBroadcastSOLBELOR, the messages' EventType,
    /// belongs to "Mensajes y alertas".
    /// </summary>
    public class frmFilesReceive : SolbelorDisplayForm
    {
        public frmFilesReceive()
            : base(EventType.Other, "Archivos recibidos")
        {
            Name = "frmFilesReceive";
        }
    }
}
