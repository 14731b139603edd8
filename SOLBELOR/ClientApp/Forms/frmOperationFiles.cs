using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// Firma digital: the signing tasks of the files put in the modules' sign folders.
    /// </summary>
    public class frmOperationFiles : SolbelorDisplayForm
    {
        public frmOperationFiles()
            : base(EventType.Sign, "Firma digital")
        {
            Name = "frmOperationFiles";
        }
    }
}
