using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// Mensajes de error: the tasks reported under EventType.Error.
    /// </summary>
    public class frmErrors : SolbelorDisplayForm
    {
        public frmErrors()
            : base(EventType.Error, "Mensajes de error")
        {
            Name = "frmErrors";
        }
    }
}
