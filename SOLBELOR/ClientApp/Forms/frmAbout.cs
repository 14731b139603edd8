/*
 * Shows a fixed dialog with the program's name and the version of the running assembly. Its one
 * button is both the accept and the cancel button, so Enter and Escape both close it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SOLBELOR.ClientApp.Forms
{
    /// <summary>
    /// The "Versión" dialog: the program's name and the version of its assembly, the one
    /// compared with the server's version.
    /// </summary>
    public class frmAbout : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private Button btnOk;

        public frmAbout()
        {
            InitializeComponent();
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            lblVersion.Text = string.Format("Versión {0}", name.Version);
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblProduct.Location = new Point(20, 20);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Text = "Cliente SOLBELOR de Hacienda";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(22, 55);
            this.lblVersion.Name = "lblVersion";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(235, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "Aceptar";
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(325, 125);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Versión";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
