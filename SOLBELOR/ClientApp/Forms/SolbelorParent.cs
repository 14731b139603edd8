/*
 * An MDI shell window that owns eight child forms, keyed by string tags, and switches among them
 * from a vertical toolbar on the left and from menus. Init builds the children and wires events
 * from the StartProcess, LoginClientManager and ShowMessages singletons to handlers here, which
 * use Invoke to reach the UI thread. A button's Tag must equal a dictionary key for CallWindows to
 * open its form, and its ImageKey swaps between plain and "Color" images to mark the selection.
 * Closing runs in two phases: the first close is cancelled while a background thread stops the
 * worker threads, then CloseApp is invoked back on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Data;

using SOLBELOR.ClientManager.Process;
using SOLBELOR.ClientManager.Skin;
using SOLBELOR.CommonLibrary;
using SOLBELOR.LoginClientManager;
using SOLBELOR.ClientApp.Properties;

using MethodInvoker = SOLBELOR.CommonLibrary.MethodInvoker;

namespace SOLBELOR.ClientApp.Forms
{
    public class SolbelorParent : Form
    {
        #region Events

        /// <summary>
        /// Raised from BaseForm_Shown once the window is first shown, after the CONFIG form has
        /// been opened by SolbelorParent_Shown.
        /// </summary>
        public event LoadCompletedEventHandler LoadCompleted;
        public delegate void LoadCompletedEventHandler();
       
        #endregion

        #region Managed

        /// <summary>
        /// Child forms keyed by tag ("ENVIO", "DESCARGA", "MENSAJES", "CONFIG", "BROADCAST", "PKI",
        /// "ALTERNA", "ERRORES"), filled once in Init; the toolbar buttons' Tag values select from
        /// it.
        /// </summary>
        private Dictionary<string, SolbelorForm> _formDict = new Dictionary<string, SolbelorForm>();
        public Dictionary<string, SolbelorForm> FormDict
        {
            get { return _formDict; }
        }

        #endregion

        #region Unmanaged

        private MenuStrip menuStrip;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolTip toolTip;
        private ToolStripMenuItem solbeLorToolStripMenuItem;
        private ToolStripMenuItem configurarToolStripMenuItem;
        private ToolStripMenuItem solbelorAlternaToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Timer tmrUpdateStatus;
        private ToolStripProgressBar tspb;
        private ImageList imgLst;
        private Panel panel1;
        private IContainer components = null;
        private ToolStripButton toolStripButton7;
        private ToolStripMenuItem cargarConfiguraciónToolStripMenuItem;
        /// <summary>
        /// The child form most recently opened by CallWindows.
        /// </summary>
        private SolbelorForm _currentForm = null;
        private ToolStripStatusLabel lblGeneralStatus;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem restaurarToolStripMenuItem;
        private ToolStripMenuItem cerrarAplicaciónToolStripMenuItem;
        private ToolStripMenuItem versionToolStripMenuItem;
        private ImageList imgIconos;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exportarLogDeEventosToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem monitoreoDeDirectoriosToolStripMenuItem;
        private ToolStripMenuItem porEventosToolStripMenuItem;
        private ToolStripMenuItem porDemandaToolStripMenuItem;
        private NotificationWindow.PopupNotifier popupNotifier1;
        private ToolStripStatusLabel lblNuevaVersion;
        private ToolStripButton toolStripButton8;
        #endregion
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The eight toolbar buttons are added in a fixed order that LoadImages depends on, and
        /// each Tag is the _formDict key that button opens; the "Salir" tag has no form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolbelorParent));
            this.menuStrip = new MenuStrip();
            this.fileMenu = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.solbeLorToolStripMenuItem = new ToolStripMenuItem();
            this.configurarToolStripMenuItem = new ToolStripMenuItem();
            this.solbelorAlternaToolStripMenuItem = new ToolStripMenuItem();
            this.cargarConfiguraciónToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exportarLogDeEventosToolStripMenuItem = new ToolStripMenuItem();
            this.monitoreoDeDirectoriosToolStripMenuItem = new ToolStripMenuItem();
            this.porEventosToolStripMenuItem = new ToolStripMenuItem();
            this.porDemandaToolStripMenuItem = new ToolStripMenuItem();
            this.versionToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.tspb = new ToolStripProgressBar();
            this.lblGeneralStatus = new ToolStripStatusLabel();
            this.lblNuevaVersion = new ToolStripStatusLabel();
            this.toolTip = new ToolTip(this.components);
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton7 = new ToolStripButton();
            this.toolStripButton4 = new ToolStripButton();
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton8 = new ToolStripButton();
            this.tmrUpdateStatus = new System.Windows.Forms.Timer(this.components);
            this.imgLst = new ImageList(this.components);
            this.panel1 = new Panel();
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.restaurarToolStripMenuItem = new ToolStripMenuItem();
            this.cerrarAplicaciónToolStripMenuItem = new ToolStripMenuItem();
            this.imgIconos = new ImageList(this.components);
            this.saveFileDialog1 = new SaveFileDialog();
            this.popupNotifier1 = new NotificationWindow.PopupNotifier();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.fileMenu,
            this.solbeLorToolStripMenuItem,
            this.versionToolStripMenuItem});
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(948, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileMenu.ImageTransparentColor = SystemColors.ActiveBorder;
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Size = new Size(55, 20);
            this.fileMenu.Text = "&Archivo";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(94, 22);
            this.exitToolStripMenuItem.Text = "Salir";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // solbeLorToolStripMenuItem
            // 
            this.solbeLorToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.configurarToolStripMenuItem,
            this.solbelorAlternaToolStripMenuItem,
            this.cargarConfiguraciónToolStripMenuItem,
            this.toolStripSeparator1,
            this.exportarLogDeEventosToolStripMenuItem,
            this.monitoreoDeDirectoriosToolStripMenuItem});
            this.solbeLorToolStripMenuItem.Name = "solbeLorToolStripMenuItem";
            this.solbeLorToolStripMenuItem.Size = new Size(39, 20);
            this.solbeLorToolStripMenuItem.Text = "SOLBELOR";
            // 
            // configurarToolStripMenuItem
            // 
            this.configurarToolStripMenuItem.Name = "configurarToolStripMenuItem";
            this.configurarToolStripMenuItem.Size = new Size(193, 22);
            this.configurarToolStripMenuItem.Text = "Configurar";
            this.configurarToolStripMenuItem.Click += new EventHandler(this.configurarToolStripMenuItem_Click);
            // 
            // solbelorAlternaToolStripMenuItem
            // 
            this.solbelorAlternaToolStripMenuItem.Name = "solbelorAlternaToolStripMenuItem";
            this.solbelorAlternaToolStripMenuItem.Size = new Size(193, 22);
            this.solbelorAlternaToolStripMenuItem.Text = "Solbelor Alterna";
            this.solbelorAlternaToolStripMenuItem.Click += new EventHandler(this.solbelorAlternaToolStripMenuItem_Click);
            // 
            // cargarConfiguraciónToolStripMenuItem
            // 
            this.cargarConfiguraciónToolStripMenuItem.Name = "cargarConfiguraciónToolStripMenuItem";
            this.cargarConfiguraciónToolStripMenuItem.Size = new Size(193, 22);
            this.cargarConfiguraciónToolStripMenuItem.Text = "Cargar Configuración";
            this.cargarConfiguraciónToolStripMenuItem.Click += new EventHandler(this.cargarConfiguraciónToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(190, 6);
            // 
            // exportarLogDeEventosToolStripMenuItem
            // 
            this.exportarLogDeEventosToolStripMenuItem.Name = "exportarLogDeEventosToolStripMenuItem";
            this.exportarLogDeEventosToolStripMenuItem.Size = new Size(193, 22);
            this.exportarLogDeEventosToolStripMenuItem.Text = "Exportar Log de Eventos";
            this.exportarLogDeEventosToolStripMenuItem.Click += new EventHandler(this.exportarLogDeEventosToolStripMenuItem_Click);
            // 
            // monitoreoDeDirectoriosToolStripMenuItem
            // 
            this.monitoreoDeDirectoriosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.porEventosToolStripMenuItem,
            this.porDemandaToolStripMenuItem});
            this.monitoreoDeDirectoriosToolStripMenuItem.Name = "monitoreoDeDirectoriosToolStripMenuItem";
            this.monitoreoDeDirectoriosToolStripMenuItem.Size = new Size(193, 22);
            this.monitoreoDeDirectoriosToolStripMenuItem.Text = "Monitoreo de Directorios";
            this.monitoreoDeDirectoriosToolStripMenuItem.Visible = false;
            // 
            // porEventosToolStripMenuItem
            // 
            this.porEventosToolStripMenuItem.Name = "porEventosToolStripMenuItem";
            this.porEventosToolStripMenuItem.Size = new Size(138, 22);
            this.porEventosToolStripMenuItem.Text = "Por Eventos";
            this.porEventosToolStripMenuItem.Click += new EventHandler(this.porEventosToolStripMenuItem_Click);
            // 
            // porDemandaToolStripMenuItem
            // 
            this.porDemandaToolStripMenuItem.Name = "porDemandaToolStripMenuItem";
            this.porDemandaToolStripMenuItem.Size = new Size(138, 22);
            this.porDemandaToolStripMenuItem.Text = "Por Demanda";
            this.porDemandaToolStripMenuItem.Click += new EventHandler(this.porDemandaToolStripMenuItem_Click);
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Size = new Size(54, 20);
            this.versionToolStripMenuItem.Text = "Versión";
            this.versionToolStripMenuItem.Click += new EventHandler(this.versionToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel,
            this.tspb,
            this.lblGeneralStatus,
            this.lblNuevaVersion});
            this.statusStrip.Location = new Point(0, 621);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(948, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new Size(52, 17);
            this.toolStripStatusLabel.Text = "Tiquetes:";
            this.toolStripStatusLabel.Visible = false;
            // 
            // tspb
            // 
            this.tspb.Name = "tspb";
            this.tspb.Size = new Size(100, 16);
            this.tspb.Style = ProgressBarStyle.Continuous;
            this.tspb.ToolTipText = "Tiquetes disponibles por la aplicación";
            this.tspb.Visible = false;
            // 
            // lblGeneralStatus
            // 
            this.lblGeneralStatus.ForeColor = Color.Crimson;
            this.lblGeneralStatus.Image = Resources.Warning;
            this.lblGeneralStatus.Name = "lblGeneralStatus";
            this.lblGeneralStatus.Size = new Size(91, 17);
            this.lblGeneralStatus.Text = "Desconectado";
            // 
            // lblNuevaVersion
            // 
            this.lblNuevaVersion.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.lblNuevaVersion.ForeColor = Color.FromArgb(0, 0, 192);
            this.lblNuevaVersion.Image = Resources.Info;
            this.lblNuevaVersion.Name = "lblNuevaVersion";
            this.lblNuevaVersion.Size = new Size(104, 17);
            this.lblNuevaVersion.Text = "Nueva Version";
            this.lblNuevaVersion.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.Dock = DockStyle.Left;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(48, 48);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton7,
            this.toolStripButton4,
            this.toolStripButton6,
            this.toolStripButton5,
            this.toolStripButton3,
            this.toolStripButton8});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(120, 597);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(118, 65);
            this.toolStripButton1.Tag = "ENVIO";
            this.toolStripButton1.Text = "Envío de archivos";
            this.toolStripButton1.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(118, 65);
            this.toolStripButton2.Tag = "DESCARGA";
            this.toolStripButton2.Text = "Descarga de archivos";
            this.toolStripButton2.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Image = ((Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.ImageTransparentColor = Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new Size(118, 65);
            this.toolStripButton7.Tag = "PKI";
            this.toolStripButton7.Text = "Firma digital";
            this.toolStripButton7.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = ((Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(118, 65);
            this.toolStripButton4.Tag = "MENSAJES";
            this.toolStripButton4.Text = "Mensajes y alertas";
            this.toolStripButton4.TextAlign = ContentAlignment.BottomCenter;
            this.toolStripButton4.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = ((Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new Size(118, 65);
            this.toolStripButton6.Tag = "ERRORES";
            this.toolStripButton6.Text = "Mensajes de error";
            this.toolStripButton6.TextAlign = ContentAlignment.BottomCenter;
            this.toolStripButton6.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = ((Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new Size(118, 65);
            this.toolStripButton5.Tag = "CONFIG";
            this.toolStripButton5.Text = "Configuración";
            this.toolStripButton5.TextAlign = ContentAlignment.BottomCenter;
            this.toolStripButton5.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton5.Click += new EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = ((Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(118, 65);
            this.toolStripButton3.Tag = "ALTERNA";
            this.toolStripButton3.Text = "SOLBELOR Alterna";
            this.toolStripButton3.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Image = ((Image)(resources.GetObject("toolStripButton8.Image")));
            this.toolStripButton8.ImageTransparentColor = Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new Size(118, 65);
            this.toolStripButton8.Tag = "Salir";
            this.toolStripButton8.Text = "Salir";
            this.toolStripButton8.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton8.Click += new EventHandler(this.toolStripButton8_Click);
            // 
            // tmrUpdateStatus
            // 
            this.tmrUpdateStatus.Enabled = true;
            this.tmrUpdateStatus.Interval = 10000;
            this.tmrUpdateStatus.Tick += new EventHandler(this.tmrUpdateStatus_Tick);
            // 
            // imgLst
            // 
            this.imgLst.ImageStream = ((ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = Color.Transparent;
            this.imgLst.Images.SetKeyName(0, "Alterna");
            this.imgLst.Images.SetKeyName(1, "Config");
            this.imgLst.Images.SetKeyName(2, "ConfigColor");
            this.imgLst.Images.SetKeyName(3, "Download");
            this.imgLst.Images.SetKeyName(4, "DownloadColor");
            this.imgLst.Images.SetKeyName(5, "Mail");
            this.imgLst.Images.SetKeyName(6, "MailColor");
            this.imgLst.Images.SetKeyName(7, "Upload");
            this.imgLst.Images.SetKeyName(8, "UploadColor");
            this.imgLst.Images.SetKeyName(9, "ExclamationColor");
            this.imgLst.Images.SetKeyName(10, "Exclamation");
            this.imgLst.Images.SetKeyName(11, "AlternaColor");
            this.imgLst.Images.SetKeyName(12, "Key");
            this.imgLst.Images.SetKeyName(13, "KeyColor");
            this.imgLst.Images.SetKeyName(14, "Salir");
            this.imgLst.Images.SetKeyName(15, "SalirColor");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(120, 597);
            this.panel1.TabIndex = 9;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Cliente SOLBELOR de Hacienda";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.restaurarToolStripMenuItem,
            this.cerrarAplicaciónToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(155, 48);
            // 
            // restaurarToolStripMenuItem
            // 
            this.restaurarToolStripMenuItem.Name = "restaurarToolStripMenuItem";
            this.restaurarToolStripMenuItem.Size = new Size(154, 22);
            this.restaurarToolStripMenuItem.Text = "Restaurar";
            this.restaurarToolStripMenuItem.Click += new EventHandler(this.restaurarToolStripMenuItem_Click);
            // 
            // cerrarAplicaciónToolStripMenuItem
            // 
            this.cerrarAplicaciónToolStripMenuItem.Name = "cerrarAplicaciónToolStripMenuItem";
            this.cerrarAplicaciónToolStripMenuItem.Size = new Size(154, 22);
            this.cerrarAplicaciónToolStripMenuItem.Text = "Cerrar aplicación";
            this.cerrarAplicaciónToolStripMenuItem.Click += new EventHandler(this.cerrarAplicaciónToolStripMenuItem_Click);
            // 
            // imgIconos
            // 
            this.imgIconos.ImageStream = ((ImageListStreamer)(resources.GetObject("imgIconos.ImageStream")));
            this.imgIconos.TransparentColor = Color.Transparent;
            this.imgIconos.Images.SetKeyName(0, "Ok");
            this.imgIconos.Images.SetKeyName(1, "Warning");
            // 
            // popupNotifier1
            // 
            this.popupNotifier1.ContentColor = Color.FromArgb(0, 61, 178);
            this.popupNotifier1.ContentFont = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.popupNotifier1.ContentHoverColor = Color.FromArgb(0, 61, 178);
            this.popupNotifier1.ContentHoverFont = new Font("Segoe UI", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.popupNotifier1.ContentPadding = new Padding(2, 0, 2, 1);
            this.popupNotifier1.ContentText = "";
            this.popupNotifier1.Delay = 5000;
            this.popupNotifier1.FooterColor = Color.Black;
            this.popupNotifier1.FooterFont = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.popupNotifier1.FooterHoverColor = Color.Black;
            this.popupNotifier1.FooterHoverFont = new Font("Segoe UI", 9F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.popupNotifier1.FooterPadding = new Padding(0, 3, 0, 0);
            this.popupNotifier1.FooterText = "Haga click aquí para ver el mensaje";
            this.popupNotifier1.HeaderColor = Color.FromArgb(190, 189, 203);
            this.popupNotifier1.HeaderHeight = 8;
            this.popupNotifier1.Image = null;
            this.popupNotifier1.ImagePadding = new Padding(10);
            this.popupNotifier1.OptionsMenu = null;
            this.popupNotifier1.ShowGrip = false;
            this.popupNotifier1.Size = new Size(350, 80);
            this.popupNotifier1.TitleColor = Color.FromArgb(0, 61, 178);
            this.popupNotifier1.TitleFont = new Font("Segoe UI", 1F);
            this.popupNotifier1.TitleHoverFont = new Font("Segoe UI", 1F);
            this.popupNotifier1.TitlePadding = new Padding(0, 1, 0, 0);
            this.popupNotifier1.TitleText = "";
            // 
            // SolbelorParent
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(948, 643);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "SolbelorParent";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SOLBELOR Hacienda";
            this.Load += new EventHandler(this.SolbelorParent_Load);
            this.Shown += new EventHandler(this.SolbelorParent_Shown);
            this.FormClosing += new FormClosingEventHandler(this.SolbelorParent_FormClosing);
            this.Resize += new EventHandler(this.SolbelorParent_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #region Initialize
        /// <summary>
        /// Stays false until StopApp sets it from StartProcess's finish notification; while false,
        /// FormClosing cancels every close attempt.
        /// </summary>
        public bool canClose = false;
        /// <summary>
        /// InitializeComponent must run first because Init and LoadImages use the controls it
        /// creates. The designer's Shown handler is subscribed before BaseForm_Shown, so the CONFIG
        /// form is already open when LoadCompleted fires.
        /// </summary>
        public SolbelorParent()
        {
            InitializeComponent();
            Init();
            LoadImages();
            // Evento lanzado cuando el form es  cargado completamente
            Shown += new EventHandler(BaseForm_Shown);
        }

        private void BaseForm_Shown(object sender, EventArgs e)
        {
            // Pumps pending window messages so the newly shown window can paint before
            // LoadCompleted subscribers run.
            Application.DoEvents();

            if (this.LoadCompleted != null)
                this.LoadCompleted();
        }

        /// <summary>
        /// Every toolbar button shares toolStripButton_Click; buttons 5 and 8 also have handlers of
        /// their own from the designer. Dictionary.Add throws on a duplicate key, so this must run
        /// only once per instance, as the constructor does.
        /// </summary>
        private void Init()
        {
            toolStripButton1.Click += new EventHandler(toolStripButton_Click);
            toolStripButton2.Click += new EventHandler(toolStripButton_Click);
            toolStripButton3.Click += new EventHandler(toolStripButton_Click);
            toolStripButton4.Click += new EventHandler(toolStripButton_Click);
            toolStripButton5.Click += new EventHandler(toolStripButton_Click);
            toolStripButton6.Click += new EventHandler(toolStripButton_Click);
            toolStripButton7.Click += new EventHandler(toolStripButton_Click);
            toolStripButton8.Click += new EventHandler(toolStripButton_Click);
                        
            frmSolbelorSendFiles sendF = new frmSolbelorSendFiles();
            sendF.MdiParent = this;

            frmSolbelorDownloadFiles receiveF = new frmSolbelorDownloadFiles();
            receiveF.MdiParent = this;

            frmMessageReceive messageRece = new frmMessageReceive();
            messageRece.MdiParent = this;

            frmClientSOLBELOR cfg = new frmClientSOLBELOR();
            cfg.MdiParent = this;

            frmFilesReceive broadcastReceive = new frmFilesReceive();
            broadcastReceive.MdiParent = this;

            frmOperationFiles pki = new frmOperationFiles();
            pki.MdiParent = this;
            
            frmSolbelorAlterna alterna = new frmSolbelorAlterna();
            alterna.MdiParent = this;

            frmErrors frmErr = new frmErrors();
            frmErr.MdiParent = this;

            // Eventos
            alterna.LoadCompleteEvent += new MethodInvoker(alterna.frmSolbelorAlterna_LoadCompleted);
            // The configuration form drives the message list and the skin through these events, so
            // it never refers to those forms directly.
            cfg.ClearUserMessagesEvent += new MethodInvoker(messageRece.ClearMessagesList);
            cfg.ShowUserMessagesEvent += new GenericCallMethodDelegate<int[]>(messageRece.ShowMessageList);
            cfg.LoadInboxSkinEvent += new GenericCallMethodDelegate<int>(LoadSkin);

            // Both the process singleton and the login singleton report connection changes to the
            // same status label.
            StartProcess.Singleton.ConnectionStatus += new GenericCallMethodDelegate<bool>(ConnectionStatus);
            LoginClientManager.LoginClientManager.Singleton.ConnectedStatus += new GenericCallMethodDelegate<bool>(ConnectionStatus);

            // The process singleton starts and stops work through the configuration form's
            // methods.
            StartProcess.Singleton.InitStartProcessEvent += new MethodInvoker(cfg.InitStartProcess);
            StartProcess.Singleton.InvokeStopThreadsEvent += new MethodInvoker(cfg.FinishProcess);

            ShowMessages.Singleton.NewMessageDelegateEvent += new NewMessageDelegate(DoShowPopUpMessage);

            _formDict.Add("ENVIO", sendF);
            _formDict.Add("DESCARGA", receiveF);
            _formDict.Add("MENSAJES", messageRece);
            _formDict.Add("CONFIG", cfg);
            _formDict.Add("BROADCAST", broadcastReceive);
            _formDict.Add("PKI", pki);
            _formDict.Add("ALTERNA", alterna);
            _formDict.Add("ERRORES", frmErr);
        }

        /// <summary>
        /// Indexes follow the AddRange order in InitializeComponent: 0 ENVIO→Upload, 1
        /// DESCARGA→Download, 2 PKI→Key, 3 MENSAJES→Mail, 4 ERRORES→Exclamation, 5 CONFIG→Config, 6
        /// ALTERNA→Alterna, 7 Salir→Salir. If the buttons are reordered, this mapping must change
        /// with them. Each key also needs a "Color" variant in imgLst for selection highlighting.
        /// </summary>
        private void LoadImages()
        {
            ImageHelper image = new ImageHelper();

            toolStrip1.ImageList = imgLst;
            toolStrip1.Items[0].ImageKey = "Upload";
            toolStrip1.Items[1].ImageKey = "Download";
            toolStrip1.Items[2].ImageKey = "Key";
            toolStrip1.Items[3].ImageKey = "Mail";            
            toolStrip1.Items[4].ImageKey = "Exclamation";
            toolStrip1.Items[5].ImageKey = "Config";
            toolStrip1.Items[6].ImageKey = "Alterna";
            toolStrip1.Items[7].ImageKey = "Salir";
        }
        #endregion
        #region Events ToolStrip

        private void SolbelorParent_Load(object sender, EventArgs e)
        {
            popupNotifier1.Click += new EventHandler(popupNotifier1_Click);

            // The two monitoring modes are mutually exclusive, so exactly one item is checked.
            porDemandaToolStripMenuItem.Checked = TaskProperties.OnDemandScan;
            porEventosToolStripMenuItem.Checked = !TaskProperties.OnDemandScan;
        }

        /// <summary>
        /// Opens the configuration form as the first screen and highlights its button, then
        /// subscribes to broadcast messages from the process singleton.
        /// </summary>
        private void SolbelorParent_Shown(object sender, EventArgs e)
        {
            Refresh();
            CallWindows("CONFIG");
            MenuSeleccionado("CONFIG");

            StartProcess.Singleton.EventList.GetValue(EventType.NewBroadcastSOLBELOR).NewMessages += new NewMessagesDelegate(OtherTask_NewMessages);
        }

        /// <summary>
        /// Extracts the inbox's skin package into a new, randomly named temp path and applies each
        /// image file by extension: ".Icon" sets the window icon, ".Background" sets the
        /// background, and ".Logo" is skipped. A false load result leaves the skin unchanged, and
        /// any exception ends in an error box.
        /// </summary>
        public void LoadSkin(int pIdInbox)
        {
            try
            {
                string pathSolbelor = Path.GetTempPath() + Path.GetRandomFileName();
                if (SkinManager.LoadPackageFromDB(pIdInbox, pathSolbelor))
                {
                    string[] files = SkinManager.GetImageFromFile(pathSolbelor);
                    foreach (string file in files)
                    {
                        switch (Path.GetExtension(file))
                        {
                            case ".Logo":
                                break;
                            case ".Icon":
                                Icon = new Icon(file);
                                break;
                            case ".Background":
                                BackgroundImage = new Bitmap(file);
                                break;
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Problemas para cargar el skin", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keys not in _formDict are ignored, so the "Salir" button does nothing here. The child is
        /// maximized, shown and set TopMost, and AfterLoad runs only after layout resumes, when the
        /// form is already visible.
        /// </summary>
        private void CallWindows(string key)
        {
            if (_formDict.ContainsKey(key))
            {
                SuspendLayout();
                _currentForm = _formDict[key];
                _currentForm.WindowState = FormWindowState.Maximized;
                _currentForm.Show();
                _currentForm.TopMost = true;
                ResumeLayout();
                _currentForm.AfterLoad();
            }
        }

        private void CallWindows(ToolStripButton btn)
        {
            // Tag.ToString throws if a button has no Tag; all eight are set in
            // InitializeComponent.
            CallWindows(btn.Tag.ToString());
        }

        private void toolStripButton_Click(object sender, EventArgs e)
        {
            CallWindows((ToolStripButton)sender);
        }

        /// <summary>
        /// Clears the highlight on every item and then highlights the clicked one; for example
        /// "Upload" becomes "UploadColor" and any earlier "MailColor" returns to "Mail".
        /// </summary>
        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                item.ImageKey = item.ImageKey.Replace("Color", string.Empty);
            }

            e.ClickedItem.ImageKey += "Color";
        }

        /// <summary>
        /// Restores the window from the tray after SolbelorParent_Resize has hidden it on minimize.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Clicking a popup opens the message form and highlights its button, the same way a
        /// toolbar click would.
        /// </summary>
        private void popupNotifier1_Click(object sender, EventArgs e)
        {
            CallWindows("MENSAJES");
            MenuSeleccionado("MENSAJES");
        }

        private void cargarConfiguraciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectFile();
        }

        /// <summary>
        /// Imports an encrypted configuration file: running threads are stopped if a user is logged
        /// in, the file is decrypted and read into a DataSet, and StoreConfig applies it on a
        /// worker thread while the modal frmLogActions dialog shows its progress.
        /// </summary>
        private void SelectFile()
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();
            openFileDialog1.Filter = "CONFIG files (*.config)|*.config|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Direct lookup, because "CONFIG" is always added in Init.
                frmClientSOLBELOR cfg = (frmClientSOLBELOR)_formDict["CONFIG"];

                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        if (cfg.CurrentLogin != null)
                            cfg.StopRunningThreads();

                        frmLogActions frm = new frmLogActions();
                        frm.Text = "Carga de Archivo de Configuración";

                        StoreConfig _cnf = new StoreConfig();

                        _cnf.ProgressEvent += new ProgressDelegate(frm.Progress);
                        _cnf.ShowMessagesEvent += new ShowMessagesDelegate(frm.ShowMessages);
                        _cnf.ProgressMessageEvent += new ProgressMessageDelegate(frm.Progress);
                        _cnf.NotifyWhenFinishEvent += new GenericCallMethodDelegate<bool>(frm.EnableClose);
                        // The dialog and StoreConfig signal each other in both directions, so the
                        // worker can wait for the user before continuing.
                        frm.CanContinueEvent += new MethodInvoker(_cnf.SetReadyToContinue);


                        DataSet _data = new DataSet("Config");

                        // Decryption and XML parsing happen on the UI thread, before the worker
                        // starts, so a bad file fails here and goes to the catch block.
                        _data.ReadXml(_cnf.DescifrarConfigFile(openFileDialog1.FileName));

                        Thread thr = new Thread(_cnf.MethodInvoker);
                        thr.Name = "UpdateAccess";
                        // The worker gets the current login (possibly null) and the data together
                        // in one object array.
                        thr.Start(new object[] { cfg.CurrentLogin, _data });

                        // ShowDialog blocks until the user closes the dialog, so the handlers
                        // below are removed only after the worker has reported through them.
                        frm.ShowDialog(this);

                        // Los elimino para qu el método del Thr se pueda ejecutar de nuevo
                        frm.CanContinueEvent -= new MethodInvoker(_cnf.SetReadyToContinue);
                        // Removing a new delegate with the same target and method detaches the
                        // subscription made above.
                        _cnf.NotifyWhenFinishEvent -= new GenericCallMethodDelegate<bool>(frm.EnableClose);
                        _cnf.ProgressMessageEvent -= new ProgressMessageDelegate(frm.Progress);
                        _cnf.ShowMessagesEvent -= new ShowMessagesDelegate(frm.ShowMessages);
                        _cnf.ProgressEvent -= new ProgressDelegate(frm.Progress);
                    }
                }
                catch (Exception ex)
                {
                    EventLogControl.WriteEventLog(TaskProperties.NameLog, this.GetType().Name, MessageType.Error, ex);
                    MessageBox.Show("Error al procesar el archivo de configuración.\n" + ex.Message, "Cargar Configuración", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The finally block logs in again whether the import worked or not, which
                    // restarts what StopRunningThreads halted.
                    cfg.getLastLogin();
                    cfg.DoLogin();
                }
            }
        }

        private void ShowPopUpMessage(string pNewMessage)
        {
            popupNotifier1.ContentText = pNewMessage;
            popupNotifier1.Popup();
        }

        private void DoShowPopUpMessage(string pNewMessage)
        {
            // Invoke runs the popup on the UI thread and blocks the raising thread until it has
            // shown, so ShowMessages can raise this from any thread.
            this.Invoke(new NewMessageDelegate(ShowPopUpMessage), new object[] { pNewMessage });
        }

        private void ShowNewMessages(List<string> messages)
        {
            // Runs AddMessages on the UI thread through Invoke.
            this.Invoke(new InvokeNewMesssagesDelegate(SOLBELOR.CommonLibrary.ShowMessages.Singleton.AddMessages), new object[] { messages });
        }

        /// <summary>
        /// Subscribed to broadcast messages in SolbelorParent_Shown; it forwards them to
        /// ShowMessages on the thread that raised the event.
        /// </summary>
        private void OtherTask_NewMessages(List<string> messages)
        {
            ShowMessages.Singleton.AddMessages(messages);
        }

        /// <summary>
        /// Last step of the shutdown, reached through Invoke from CallFinishThreads on the UI
        /// thread.
        /// </summary>
        private void CloseApp()
        {
            Dispose(true);
            this.Close();
        }

        /// <summary>
        /// Handler for StartProcess.NotifyWhenFinishEvent; a true value lets the next FormClosing
        /// go through.
        /// </summary>
        private void StopApp(bool pClose)
        {
            canClose = pClose;
        }

        /// <summary>
        /// Runs on the "Caller - StopThreads" thread. It stops the message loop in ShowMessages,
        /// listens for the finish notification only while RunStopThreads runs, and then returns to
        /// the UI thread to close. Because Invoke blocks, the UI thread must still be pumping
        /// messages when the stop finishes.
        /// </summary>
        public void CallFinishThreads()
        {
            SOLBELOR.CommonLibrary.ShowMessages.Singleton.Continue = false;

            SOLBELOR.ClientManager.Process.StartProcess.Singleton.NotifyWhenFinishEvent += new SOLBELOR.CommonLibrary.GenericCallMethodDelegate<bool>(StopApp);
            SOLBELOR.ClientManager.Process.StartProcess.Singleton.SetReadyToContinue();

            SOLBELOR.ClientManager.Process.StartProcess.Singleton.RunStopThreads();
            SOLBELOR.ClientManager.Process.StartProcess.Singleton.NotifyWhenFinishEvent -= new SOLBELOR.CommonLibrary.GenericCallMethodDelegate<bool>(StopApp);

            this.Invoke(new MethodInvoker(CloseApp));
        }

        private void InvokeFinishThreads()
        {
            // A separate thread keeps the UI responsive while worker threads stop, and lets the
            // later Invoke reach the UI thread.
            Thread process = new Thread(CallFinishThreads);
            process.Name = "Caller - StopThreads";
            process.Start();
        }

        /// <summary>
        /// The first close is cancelled and starts the shutdown thread; later attempts, such as
        /// more clicks on Salir, are cancelled without starting it again. The close goes through
        /// only after StopApp has set canClose.
        /// </summary>
        private void SolbelorParent_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sender == this && !canClose)
            {
                e.Cancel = !canClose; //cuando se cierra la ventana, le paso al thread el flag para que termine el proceso batch
                if (!_CloseEventCalled)
                {
                    _CloseEventCalled = true;
                    InvokeFinishThreads();
                }
            }
        }

        /// <summary>
        /// Guards against starting more than one shutdown thread.
        /// </summary>
        private bool _CloseEventCalled = false;

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cerrarAplicaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Raised by both connection singletons, possibly from worker threads, so the label is
        /// changed inside Invoke. The disconnected look matches the designer's initial state.
        /// </summary>
        private void ConnectionStatus(bool pConnected)
        {
            if (pConnected)
                this.Invoke(new MethodInvoker(delegate
                    {
                        lblGeneralStatus.Text = "Conectado";
                        lblGeneralStatus.Image = imgIconos.Images["Ok"];
                        lblGeneralStatus.ForeColor = Color.Green;
                    }));
            else
                this.Invoke(new MethodInvoker(delegate
                    {
                        lblGeneralStatus.Text = "Desconectado";
                        lblGeneralStatus.Image = imgIconos.Images["Warning"];
                        lblGeneralStatus.ForeColor = Color.Crimson;
                    }));
        }

        private void tmrUpdateStatus_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forwards to the configuration form, which owns the connection button.
        /// </summary>
        private void SetButtonEnabled(bool pEnable)
        {
            frmClientSOLBELOR cfg = (frmClientSOLBELOR)_formDict["CONFIG"];
            cfg.changeStatusBtnConnection(pEnable);
        }

        /// <summary>
        /// Minimizing hides the window so that only the tray icon remains; the tray icon's
        /// double-click and its Restaurar item bring it back.
        /// </summary>
        private void SolbelorParent_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
                Hide();
        }

        private void restaurarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void versionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmAbout().ShowDialog();
        }

        private void configurarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CallWindows("CONFIG");
            MenuSeleccionado("CONFIG");
        }

        private void solbelorAlternaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CallWindows("ALTERNA");
            MenuSeleccionado("ALTERNA");
        }

        private void exportarLogDeEventosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default name follows the pattern "<log name>_yyyy-MM-dd_HHmmss.evtx", built from
            // the local time.
            saveFileDialog1.FileName = string.Format("{0}_{1}.evtx", CommonLibrary.TaskProperties.NameLog, DateTime.Now.ToString("yyyy-MM-dd_HHmmss"));
            saveFileDialog1.Filter = "Log de Eventos (*.evtx)|*.evtx";

            IntPtr hEventLog;
            try
            {
                // The log handle is opened before the dialog is shown, so a failure here skips the
                // dialog and goes to the catch block.
                hEventLog = CommonLibrary.EventLogControl.OpenEventLog(null, CommonLibrary.TaskProperties.NameLog);
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Eliminar el archivo si existe
                    if (File.Exists(saveFileDialog1.FileName))
                        File.Delete(saveFileDialog1.FileName);

                    // Any existing file has been deleted first, so the backup always writes to a
                    // fresh path. A false result is reported as the log not existing.
                    if (CommonLibrary.EventLogControl.BackupEventLog(hEventLog, saveFileDialog1.FileName))
                        MessageBox.Show(string.Format("El archivo {0} fue creado satisfactoriamente", saveFileDialog1.FileName), "Exportar Log de Eventos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(string.Format("El Log {0} no existe, no puede ser exportado", CommonLibrary.TaskProperties.NameLog), "Exportar Log de Eventos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch(Exception ex)
            {
                EventLogControl.WriteEventLog(TaskProperties.NameLog, this.GetType().Name, MessageType.Error, ex);
                MessageBox.Show(string.Format("No ha sido posible exportar el Log de Eventos", CommonLibrary.TaskProperties.NameLog), "Exportar Log de Eventos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }                        
        }

        /// <summary>
        /// The parent "Monitoreo de Directorios" menu is created hidden, so these items show only
        /// if it is made visible.
        /// </summary>
        private void porEventosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MonitoreoDirectorios(false);
        }

        private void porDemandaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MonitoreoDirectorios(true);
        }

        /// <summary>
        /// Switches directory monitoring between on-demand and event-driven. Choosing the mode
        /// already active does nothing. The user must confirm, and the setting is written to the
        /// application config before reconnecting. The menu checks and TaskProperties.OnDemandScan
        /// change only if the write succeeds, so a failed write leaves the current mode unchanged.
        /// </summary>
        private void MonitoreoDirectorios(bool pPorDemanda)
        {
            try
            {
                if (pPorDemanda == TaskProperties.OnDemandScan)
                    return;

                DialogResult resp = MessageBox.Show(string.Format("Desea activar el monitoreo de directorios por {0}?", ((pPorDemanda) ? "demanda" : "eventos")), "Monitoreo de directorios", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (resp == DialogResult.No)
                    return;

                // The value is saved in lower case, for example true becomes "true".
                if (!UpdateConfigFile("OnDemandScan", pPorDemanda.ToString().ToLower()))
                    return;
                Reconexion();

                porEventosToolStripMenuItem.Checked = !pPorDemanda;
                porDemandaToolStripMenuItem.Checked = pPorDemanda;
                TaskProperties.OnDemandScan = pPorDemanda;
            }
            catch(Exception ex)
            {
                EventLogControl.WriteEventLog(TaskProperties.NameLog, this.GetType().Name, MessageType.Error, ex);
                MessageBox.Show(string.Format("No ha sido posible modificar el tipo de monitoreo", CommonLibrary.TaskProperties.NameLog), "Monitoreo de directorios", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Edits the value attribute of the appSettings-style "add" node whose key matches, in the
        /// running application's .config file. If no node matches, the file is saved unchanged and
        /// the method still returns true. A missing file shows an error box, and any exception
        /// returns false.
        /// </summary>
        private bool UpdateConfigFile(string key, string value)
        {
            try
            {
                string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                if (File.Exists(configFile))
                    xml.Load(configFile);
                else
                {
                    MessageBox.Show("El archivo de configuración no existe.", "Monitoreo de directorios", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                System.Xml.XmlNode node = xml.SelectSingleNode(string.Concat("//add[@key = '", key, "']"));
                if (node != null)
                    node.Attributes["value"].InnerText = value;
                xml.Save(configFile);

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// The same stop-and-login sequence that SelectFile runs at its end, so the new monitoring
        /// mode takes effect.
        /// </summary>
        private void Reconexion()
        {
            try 
            {
                frmClientSOLBELOR cfg = (frmClientSOLBELOR)_formDict["CONFIG"];
                if (cfg.CurrentLogin != null)
                    cfg.StopRunningThreads();

                cfg.getLastLogin();
                cfg.DoLogin();
            }
            catch(Exception ex)
            {
                EventLogControl.WriteEventLog(TaskProperties.NameLog, this.GetType().Name, MessageType.Error, ex);
                MessageBox.Show("No ha sido posible realizar la reconexión", "Monitoreo de directorios", MessageBoxButtons.OK, MessageBoxIcon.Error);      
            }
        }

        /// <summary>
        /// Highlights by tag instead of by click, for forms opened from code or from the menu.
        /// Every item's Tag is a string, so the cast does not throw.
        /// </summary>
        private void MenuSeleccionado(string tag)
        {
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                item.ImageKey = item.ImageKey.Replace("Color", string.Empty);
                if ((string)item.Tag == tag)
                    item.ImageKey += "Color";
            }
        }

        /// <summary>
        /// Write-only text for the status-bar label that announces a new version;
        /// NuevaVersionVisible shows or hides it.
        /// </summary>
        public string NuevaVersion
        {
            set
            {
                lblNuevaVersion.Text = value;
            }            
        }

        public bool NuevaVersionVisible
        {
            set
            {
                lblNuevaVersion.Visible = value;
            }
        }

        /// <summary>
        /// After confirmation, Close starts the two-phase shutdown in SolbelorParent_FormClosing.
        /// This button's Tag "Salir" has no form, so the shared handler also attached to it does
        /// nothing.
        /// </summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            DialogResult resp = MessageBox.Show("¿Está seguro que desea salir de la SOLBELOR?", "Cerrando SOLBELOR Cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resp == DialogResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs together with the shared handler, which opens the CONFIG form.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            Show();
        }

        #endregion

    }
}
