using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataAccessLayer;

using MethodInvoker = SOLBELOR.CommonLibrary.MethodInvoker;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// Mensajes y alertas: the messages stored for the signed-in login and inbox, and those that
    /// arrive while it works. A message task registers its message (Title the text, ShortText the
    /// date) and asks at once for its removal, so the row is added as the object leaves memory.
    /// </summary>
    public class frmMessageReceive : SolbelorForm
    {
        private ListView lvwMessages;

        public frmMessageReceive()
        {
            InitializeComponent();
            InitDisplayRefreshing(EventType.NewMessagesEvent, new UpdateDisplayDelegate(UpdateMessage), new RemoveDisplayObjectDelegate(AddMessage));
        }

        private void InitializeComponent()
        {
            this.lvwMessages = new ListView();
            this.SuspendLayout();
            // 
            // lvwMessages
            // 
            this.lvwMessages.Dock = DockStyle.Fill;
            this.lvwMessages.FullRowSelect = true;
            this.lvwMessages.Name = "lvwMessages";
            this.lvwMessages.View = View.Details;
            this.lvwMessages.Columns.Add("Date", "Fecha", 150);
            this.lvwMessages.Columns.Add("Message", "Mensaje", 600);
            // 
            // frmMessageReceive
            // 
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.lvwMessages);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMessageReceive";
            this.Text = "Mensajes y alertas";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Empties the list; the settings screen calls it when the session's processes stop.
        /// </summary>
        public void ClearMessagesList()
        {
            Invoke(new MethodInvoker(lvwMessages.Items.Clear));
        }

        /// <summary>
        /// Shows the stored messages of { IdLogin, IdInbox }, the login the settings screen shows.
        /// </summary>
        public void ShowMessageList(int[] pLoginInbox)
        {
            DataSet messages = DAAccessConfig.SelectInTableMessage(pLoginInbox[0], pLoginInbox[1]);
            Invoke(new GenericCallMethodDelegate<DataSet>(FillMessages), messages);
        }

        private void FillMessages(DataSet pMessages)
        {
            lvwMessages.BeginUpdate();
            lvwMessages.Items.Clear();
            if (pMessages != null && pMessages.Tables["Message"] != null)
                foreach (DataRow row in pMessages.Tables["Message"].Rows)
                    lvwMessages.Items.Add(new ListViewItem(new string[] { Convert.ToString(row["ValidFrom"]), Convert.ToString(row["Message"]) }));
            lvwMessages.EndUpdate();
        }

        private void UpdateMessage(DisplayObject pMessage, UpdateDisplay pUpdate)
        {
            AddMessage(pMessage);
        }

        private void AddMessage(DisplayObject pMessage)
        {
            if (lvwMessages.Items.ContainsKey(pMessage.ObjectId))
                return;
            ListViewItem row = new ListViewItem(new string[] { pMessage.ShortText, pMessage.Title });
            row.Name = pMessage.ObjectId;
            lvwMessages.Items.Insert(0, row);
        }
    }
}
