using System.Windows.Forms;
using SOLBELOR.ClientManager.Process;
using SOLBELOR.CommonLibrary;
using SOLBELOR.LoginClientManager;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// SOLBELOR Alterna, the connection mode without the web service: the tasks that process the
    /// files received locally (skins, messages, broadcasts), and which mode the session works in.
    /// </summary>
    public class frmSolbelorAlterna : SolbelorDisplayForm
    {
        private Label lblConnectionMode;

        public frmSolbelorAlterna()
            : base(EventType.ProcessingDownloadsEvent, "SOLBELOR Alterna")
        {
            Name = "frmSolbelorAlterna";
            lblConnectionMode = new Label();
            lblConnectionMode.Name = "lblConnectionMode";
            lblConnectionMode.Dock = DockStyle.Top;
            lblConnectionMode.Height = 30;
            lblConnectionMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Controls.Add(lblConnectionMode);
        }

        /// <summary>
        /// Runs each time the screen is shown: tells the connection mode of the signed-in login.
        /// </summary>
        public void frmSolbelorAlterna_LoadCompleted()
        {
            LoginHeader login = StartProcess.Singleton.CurrentLogin;
            if (login == null)
                lblConnectionMode.Text = "No hay una sesión iniciada.";
            else if (login.IsConnected)
                lblConnectionMode.Text = string.Format("{0} trabaja conectado al servicio web; SOLBELOR Alterna no está activo.", login.Login);
            else
                lblConnectionMode.Text = string.Format("{0} trabaja en modo SOLBELOR Alterna: se procesan los archivos recibidos localmente.", login.Login);
        }
    }
}
