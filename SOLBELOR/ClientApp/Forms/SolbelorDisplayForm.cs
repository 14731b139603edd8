/*
 * Shows the tasks of one EventType as rows of a list view keyed by ObjectId, with the selected
 * task's description lines in a list box below. The refresh loop that InitDisplayRefreshing sets
 * up calls UpdateDisplayObject and RemoveDisplayObject. Updates only mark a row as pending, and a
 * later call with UpdateDisplay.Unknown writes every pending row through WriteRow and redraws the
 * description. A menu choice is turned into a ProcessAction and sent to the EventManager of the
 * form's EventType, except the location item, which opens the file's folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SOLBELOR.ClientManager.Process;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// The screens that show the tasks of one EventType: one row a task with the columns of
    /// DisplayGridEnum, the lines of the selected task below, and the row menu of
    /// DisplayMenuOperations, which passes the user's choice to the task through its EventManager.
    /// </summary>
    public class SolbelorDisplayForm : SolbelorForm
    {
        private readonly EventType _eventType;
        // memDisplay: the objects shown, by ObjectId, as the refresh loop last handed them over.
        private readonly Dictionary<string, DisplayObject> _memDisplay = new Dictionary<string, DisplayObject>();
        /// <summary>
        /// ObjectIds updated since the last flush, each at most once, in the order they were first
        /// seen.
        /// </summary>
        private readonly List<string> _pendingRows = new List<string>();

        protected ListView lvwTasks;
        protected ListBox lstDescription;
        protected ContextMenuStrip mnuTask;

        protected SolbelorDisplayForm(EventType pEventType, string pTitle)
        {
            _eventType = pEventType;
            InitializeComponent();
            Text = pTitle;
            InitDisplayRefreshing(pEventType, new UpdateDisplayDelegate(UpdateDisplayObject), new RemoveDisplayObjectDelegate(RemoveDisplayObject));
        }

        private void InitializeComponent()
        {
            this.lvwTasks = new ListView();
            this.lstDescription = new ListBox();
            this.mnuTask = new ContextMenuStrip();
            this.SuspendLayout();
            // 
            // lvwTasks
            // 
            this.lvwTasks.Dock = DockStyle.Fill;
            this.lvwTasks.FullRowSelect = true;
            this.lvwTasks.HideSelection = false;
            this.lvwTasks.Name = "lvwTasks";
            this.lvwTasks.View = View.Details;
            this.lvwTasks.ContextMenuStrip = this.mnuTask;
            this.lvwTasks.Columns.Add(DisplayGridEnum.Id.ToString(), "Id", 0);
            this.lvwTasks.Columns.Add(DisplayGridEnum.FileName.ToString(), "Archivo", 260);
            this.lvwTasks.Columns.Add(DisplayGridEnum.Status.ToString(), "Estado", 220);
            this.lvwTasks.Columns.Add(DisplayGridEnum.Action.ToString(), "Acción", 260);
            this.lvwTasks.Columns.Add(DisplayGridEnum.Progress.ToString(), "Progreso", 80);
            this.lvwTasks.SelectedIndexChanged += new EventHandler(this.lvwTasks_SelectedIndexChanged);
            // 
            // lstDescription
            // 
            this.lstDescription.Dock = DockStyle.Bottom;
            this.lstDescription.Height = 140;
            this.lstDescription.HorizontalScrollbar = true;
            this.lstDescription.IntegralHeight = false;
            this.lstDescription.Name = "lstDescription";
            // 
            // mnuTask
            // 
            this.mnuTask.Name = "mnuTask";
            AddMenuItem(DisplayMenuOperations.Pause, "Pausar");
            AddMenuItem(DisplayMenuOperations.Continue, "Continuar");
            AddMenuItem(DisplayMenuOperations.Cancel, "Cancelar");
            AddMenuItem(DisplayMenuOperations.Restart, "Reiniciar");
            AddMenuItem(DisplayMenuOperations.FindLocation, "Abrir ubicación del archivo");
            this.mnuTask.Opening += new System.ComponentModel.CancelEventHandler(this.mnuTask_Opening);
            // 
            // SolbelorDisplayForm
            // 
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.lvwTasks);
            this.Controls.Add(this.lstDescription);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Every item shares one click handler and carries its operation in Tag, which
        /// mnuTaskItem_Click reads back.
        /// </summary>
        private void AddMenuItem(DisplayMenuOperations pOperation, string pText)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(pText);
            item.Name = "mnu" + pOperation;
            item.Tag = pOperation;
            item.Click += new EventHandler(this.mnuTaskItem_Click);
            mnuTask.Items.Add(item);
        }

        /// <summary>
        /// Called by the refresh loop for each queued operation of an object, then once more with
        /// UpdateDisplay.Unknown, which writes the row and the selected task's lines.
        /// </summary>
        private void UpdateDisplayObject(DisplayObject pObject, UpdateDisplay pUpdate)
        {
            // An ObjectId already stored is not replaced, so later rows are written from the first
            // instance stored under that Id.
            if (!_memDisplay.ContainsKey(pObject.ObjectId))
                _memDisplay.Add(pObject.ObjectId, pObject);
            // Operations other than Unknown only mark the row, so several operations on one object
            // cost a single row write at the closing Unknown call.
            if (pUpdate != UpdateDisplay.Unknown)
            {
                if (!_pendingRows.Contains(pObject.ObjectId))
                    _pendingRows.Add(pObject.ObjectId);
                return;
            }

            // Flush memDisplay
            foreach (string id in _pendingRows)
                WriteRow(_memDisplay[id]);
            _pendingRows.Clear();
            // The description is redrawn on every flush, whether or not the selected task was
            // among the pending rows.
            ShowDescription();
        }

        private void WriteRow(DisplayObject pObject)
        {
            // The string indexer matches on Name and gives null when no row has it, so the first
            // write creates the row.
            ListViewItem row = lvwTasks.Items[pObject.ObjectId];
            if (row == null)
            {
                row = new ListViewItem(pObject.ObjectId);
                row.Name = pObject.ObjectId;
                // The first column holds the ObjectId at width 0, so it stays hidden, and every
                // other column gets an empty subitem to fill.
                for (int i = 1; i < lvwTasks.Columns.Count; i++)
                    row.SubItems.Add(string.Empty);
                lvwTasks.Items.Add(row);
            }
            // DisplayGridEnum values cast to int index the subitems, so they must keep the order
            // in which the columns were added.
            row.SubItems[(int)DisplayGridEnum.FileName].Text = pObject.Title;
            row.SubItems[(int)DisplayGridEnum.Status].Text = pObject.ShortText;
            row.SubItems[(int)DisplayGridEnum.Action].Text = LastLine(pObject);
            row.SubItems[(int)DisplayGridEnum.Progress].Text = string.Format("{0} %", Percent(pObject));
        }

        /// <summary>
        /// Stages count over TotalStages; a task that gives no total reports a percentage.
        /// </summary>
        private static int Percent(DisplayObject pObject)
        {
            // For example, stage 3 of 4 gives 300 / 4 = 75, and stage 1 of 3 truncates to 33. With
            // no total, a CurrentStage of 140 is taken as a percentage and clamped to 100.
            int percent = pObject.TotalStages > 0 ? pObject.CurrentStage * 100 / pObject.TotalStages : pObject.CurrentStage;
            return Math.Max(0, Math.Min(100, percent));
        }

        private static string LastLine(DisplayObject pObject)
        {
            // The description list is read under a lock on the list itself, the same lock
            // ShowDescription takes.
            lock (pObject.Description)
                return pObject.Description.Count > 0 ? pObject.Description[pObject.Description.Count - 1] : string.Empty;
        }

        private void RemoveDisplayObject(DisplayObject pObject)
        {
            _memDisplay.Remove(pObject.ObjectId);
            // Dropping the pending Id too keeps the next flush from indexing _memDisplay with a
            // key that is gone, which would throw.
            _pendingRows.Remove(pObject.ObjectId);
            lvwTasks.Items.RemoveByKey(pObject.ObjectId);
            // The removed row may have been the selected one, so its lines must leave the list
            // box.
            ShowDescription();
        }

        private DisplayObject SelectedObject()
        {
            DisplayObject selected = null;
            if (lvwTasks.SelectedItems.Count > 0)
                _memDisplay.TryGetValue(lvwTasks.SelectedItems[0].Name, out selected);
            return selected;
        }

        private void ShowDescription()
        {
            DisplayObject selected = SelectedObject();
            lstDescription.BeginUpdate();
            lstDescription.Items.Clear();
            if (selected != null)
                lock (selected.Description)
                    lstDescription.Items.AddRange(selected.Description.ToArray());
            lstDescription.EndUpdate();
        }

        private void lvwTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowDescription();
        }

        private void mnuTask_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the menu from opening when no stored task is selected.
            e.Cancel = SelectedObject() == null;
        }

        /// <summary>
        /// Pause, continue, cancel and restart go to the task of each selected row; the location
        /// opens the folder of the selected row's file.
        /// </summary>
        private void mnuTaskItem_Click(object sender, EventArgs e)
        {
            DisplayMenuOperations operation = (DisplayMenuOperations)((ToolStripItem)sender).Tag;
            if (operation == DisplayMenuOperations.FindLocation)
            {
                DisplayObject selected = SelectedObject();
                if (selected != null && !string.IsNullOrEmpty(selected.FilePath))
                    OpenLocation(selected.FilePath);
                return;
            }

            // With no EventManager for this EventType, the choice is dropped without a message.
            EventManager eventManager = StartProcess.Singleton.EventList.GetValue(_eventType);
            if (eventManager == null)
                return;
            // A row's Name is its task's ObjectId, so each selected task gets the same action.
            foreach (ListViewItem row in lvwTasks.SelectedItems)
                eventManager.UserChangeTaskExecution(row.Name, ToProcessAction(operation));
        }

        private static ProcessAction ToProcessAction(DisplayMenuOperations pOperation)
        {
            switch (pOperation)
            {
                case DisplayMenuOperations.Pause:
                    return ProcessAction.PAUSE_PROCESS;
                case DisplayMenuOperations.Continue:
                    return ProcessAction.RESUME_PROCESS;
                case DisplayMenuOperations.Cancel:
                    return ProcessAction.CANCEL_PROCESS;
                // Restart falls here. FindLocation never reaches this method because
                // mnuTaskItem_Click returns before calling it.
                default:
                    return ProcessAction.RESTART_PROCESS;
            }
        }

        private void OpenLocation(string pFilePath)
        {
            // A path that is itself a directory opens as is; otherwise its parent folder opens.
            string folder = Directory.Exists(pFilePath) ? pFilePath : Path.GetDirectoryName(pFilePath);
            try
            {
                System.Diagnostics.Process.Start(folder);
            }
            catch (Exception ex)
            {
                // A failure is logged and shown as a warning, and is not rethrown.
                EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, ex);
                MessageBox.Show(string.Format("No ha sido posible abrir la ubicación {0}", folder), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
