using System;
using System.Windows.Forms;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// Modal progress dialog for a worker thread. The worker waits for SetReadyToContinue, which
    /// CanContinueEvent brings once the dialog is up, so its reports find a live window. It
    /// reports through Progress and ShowMessages and ends with NotifyWhenFinishEvent, wired to
    /// EnableClose: true closes the dialog, false leaves it open with its messages until the user
    /// closes it. Closing raises CanContinueEvent again, so a worker waiting for the close goes on.
    /// Every member may be called from any thread; the dialog moves the call to its own.
    /// </summary>
    public partial class frmLogActions : Form
    {
        public event SOLBELOR.CommonLibrary.MethodInvoker CanContinueEvent;

        private bool _canClose;
        private bool _closeWhenShown;

        public frmLogActions()
        {
            InitializeComponent();
        }

        public void Progress(int pPercent)
        {
            if (InvokeRequired)
            {
                Invoke(new ProgressDelegate(Progress), pPercent);
                return;
            }
            prbProgress.Value = Math.Max(prbProgress.Minimum, Math.Min(prbProgress.Maximum, pPercent));
        }

        public void Progress(int pPercent, string pMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new ProgressMessageDelegate(Progress), pPercent, pMessage);
                return;
            }
            Progress(pPercent);
            lblStep.Text = pMessage;
        }

        public void ShowMessages(MessageType pMessageType, string pMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowMessagesDelegate(ShowMessages), pMessageType, pMessage);
                return;
            }
            lstMessages.Items.Add(String.Format("{0:HH:mm:ss} | {1} | {2}", DateTime.Now, pMessageType, pMessage));
            lstMessages.TopIndex = lstMessages.Items.Count - 1;
        }

        /// <summary>
        /// The worker has finished. A finish before the dialog is shown closes it as soon as it is.
        /// </summary>
        public void EnableClose(bool pClose)
        {
            if (InvokeRequired)
            {
                Invoke(new GenericCallMethodDelegate<bool>(EnableClose), pClose);
                return;
            }
            _canClose = true;
            btnClose.Enabled = true;
            if (!pClose)
                return;
            if (Visible)
                Close();
            else
                _closeWhenShown = true;
        }

        private void OnCanContinue()
        {
            if (CanContinueEvent != null)
                CanContinueEvent();
        }

        private void frmLogActions_Shown(object sender, EventArgs e)
        {
            OnCanContinue();
            if (_closeWhenShown)
                Close();
        }

        private void frmLogActions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Until the worker has finished, only Windows itself may close the dialog.
            if (!_canClose && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }

        private void frmLogActions_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnCanContinue();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
