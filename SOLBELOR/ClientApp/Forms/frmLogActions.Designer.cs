namespace SOLBELOR.ClientApp.Forms
{
    partial class frmLogActions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblStep = new System.Windows.Forms.Label();
            this.prbProgress = new System.Windows.Forms.ProgressBar();
            this.lstMessages = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStep
            // 
            this.lblStep.AutoEllipsis = true;
            this.lblStep.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblStep.Location = new System.Drawing.Point(12, 9);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(476, 20);
            this.lblStep.TabIndex = 0;
            // 
            // prbProgress
            // 
            this.prbProgress.Location = new System.Drawing.Point(12, 32);
            this.prbProgress.Name = "prbProgress";
            this.prbProgress.Size = new System.Drawing.Size(476, 20);
            this.prbProgress.TabIndex = 1;
            // 
            // lstMessages
            // 
            this.lstMessages.HorizontalScrollbar = true;
            this.lstMessages.Location = new System.Drawing.Point(12, 62);
            this.lstMessages.Name = "lstMessages";
            this.lstMessages.Size = new System.Drawing.Size(476, 160);
            this.lstMessages.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnClose.Location = new System.Drawing.Point(388, 232);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Cerrar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmLogActions
            // 
            this.ClientSize = new System.Drawing.Size(500, 274);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lstMessages);
            this.Controls.Add(this.prbProgress);
            this.Controls.Add(this.lblStep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogActions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.frmLogActions_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLogActions_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLogActions_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.ProgressBar prbProgress;
        private System.Windows.Forms.ListBox lstMessages;
        private System.Windows.Forms.Button btnClose;
    }
}
