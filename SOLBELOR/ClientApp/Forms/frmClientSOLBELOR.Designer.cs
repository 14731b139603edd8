namespace SOLBELOR.ClientApp.Forms
{
    partial class frmClientSOLBELOR
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClientSOLBELOR));
            this.grbUser = new System.Windows.Forms.GroupBox();
            this.btnProbarConexion = new System.Windows.Forms.Button();
            this.btnApplication = new System.Windows.Forms.Button();
            this.cmbApplication = new System.Windows.Forms.ComboBox();
            this.lblAplication = new System.Windows.Forms.Label();
            this.txtValidUntil = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.cmbUser = new System.Windows.Forms.ComboBox();
            this.txtCertificate = new System.Windows.Forms.Label();
            this.ckUseProxy = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbInbox = new System.Windows.Forms.ComboBox();
            this.btnConnection = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbWebService = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtClave = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtroot = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.grbConnection = new System.Windows.Forms.GroupBox();
            this.cmbConnectionMode = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbConnectionType = new System.Windows.Forms.ComboBox();
            this.lblUploadKB = new System.Windows.Forms.Label();
            this.lblDownLoadKB = new System.Windows.Forms.Label();
            this.txtupLoad = new System.Windows.Forms.TextBox();
            this.txtDownLoad = new System.Windows.Forms.TextBox();
            this.lblVelocidadSubida = new System.Windows.Forms.Label();
            this.lblVelocidadBajada = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDownloadSpeed = new System.Windows.Forms.Label();
            this.lblSendSpeed = new System.Windows.Forms.Label();
            this.cmbSendSpeed = new System.Windows.Forms.ComboBox();
            this.cmbDownloadSpeed = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbOperationSolbelor = new System.Windows.Forms.ComboBox();
            this.grbParameter = new System.Windows.Forms.GroupBox();
            this.txtPasswordProxy = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtUserProxy = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbAuntentication = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.MaskedTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtProxy = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ttConfig = new System.Windows.Forms.ToolTip(this.components);
            this.lblNuevaVersion = new System.Windows.Forms.Label();
            this.lblNuevaVersionMensaje = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lnkClienteDesktop = new System.Windows.Forms.LinkLabel();
            this.pnlNuevaVersion = new System.Windows.Forms.Panel();
            this.timerCheckVersion = new System.Windows.Forms.Timer(this.components);
            this.grbUser.SuspendLayout();
            this.grbConnection.SuspendLayout();
            this.grbParameter.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlNuevaVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbUser
            // 
            this.grbUser.BackColor = System.Drawing.Color.Transparent;
            this.grbUser.Controls.Add(this.btnProbarConexion);
            this.grbUser.Controls.Add(this.btnApplication);
            this.grbUser.Controls.Add(this.cmbApplication);
            this.grbUser.Controls.Add(this.lblAplication);
            this.grbUser.Controls.Add(this.txtValidUntil);
            this.grbUser.Controls.Add(this.label18);
            this.grbUser.Controls.Add(this.btnNew);
            this.grbUser.Controls.Add(this.cmbUser);
            this.grbUser.Controls.Add(this.txtCertificate);
            this.grbUser.Controls.Add(this.ckUseProxy);
            this.grbUser.Controls.Add(this.label16);
            this.grbUser.Controls.Add(this.cmbInbox);
            this.grbUser.Controls.Add(this.btnConnection);
            this.grbUser.Controls.Add(this.label4);
            this.grbUser.Controls.Add(this.label3);
            this.grbUser.Controls.Add(this.cmbWebService);
            this.grbUser.Controls.Add(this.label2);
            this.grbUser.Controls.Add(this.txtClave);
            this.grbUser.Controls.Add(this.label1);
            this.grbUser.Controls.Add(this.lblUser);
            this.grbUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbUser.Location = new System.Drawing.Point(10, 5);
            this.grbUser.Name = "grbUser";
            this.grbUser.Size = new System.Drawing.Size(422, 342);
            this.grbUser.TabIndex = 0;
            this.grbUser.TabStop = false;
            // 
            // btnProbarConexion
            // 
            this.btnProbarConexion.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnProbarConexion.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnProbarConexion.Location = new System.Drawing.Point(306, 140);
            this.btnProbarConexion.Name = "btnProbarConexion";
            this.btnProbarConexion.Size = new System.Drawing.Size(95, 23);
            this.btnProbarConexion.TabIndex = 25;
            this.btnProbarConexion.Text = "Probar conexión";
            this.btnProbarConexion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnProbarConexion.UseVisualStyleBackColor = true;
            this.btnProbarConexion.Click += new System.EventHandler(this.btnProbarConexion_Click);
            // 
            // btnApplication
            // 
            this.btnApplication.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnApplication.Location = new System.Drawing.Point(346, 19);
            this.btnApplication.Name = "btnApplication";
            this.btnApplication.Size = new System.Drawing.Size(65, 23);
            this.btnApplication.TabIndex = 24;
            this.btnApplication.Text = "Actualizar";
            this.btnApplication.UseVisualStyleBackColor = true;
            this.btnApplication.Click += new System.EventHandler(this.btnApplication_Click);
            // 
            // cmbApplication
            // 
            this.cmbApplication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApplication.FormattingEnabled = true;
            this.cmbApplication.Location = new System.Drawing.Point(140, 21);
            this.cmbApplication.Name = "cmbApplication";
            this.cmbApplication.Size = new System.Drawing.Size(202, 21);
            this.cmbApplication.TabIndex = 23;
            this.cmbApplication.SelectionChangeCommitted += new System.EventHandler(this.cmbApplication_SelectionChangeCommitted);
            // 
            // lblAplication
            // 
            this.lblAplication.AutoSize = true;
            this.lblAplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAplication.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblAplication.Location = new System.Drawing.Point(8, 24);
            this.lblAplication.Name = "lblAplication";
            this.lblAplication.Size = new System.Drawing.Size(59, 13);
            this.lblAplication.TabIndex = 22;
            this.lblAplication.Text = "Aplicación:";
            // 
            // txtValidUntil
            // 
            this.txtValidUntil.BackColor = System.Drawing.Color.Transparent;
            this.txtValidUntil.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtValidUntil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValidUntil.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtValidUntil.Location = new System.Drawing.Point(138, 243);
            this.txtValidUntil.Name = "txtValidUntil";
            this.txtValidUntil.Size = new System.Drawing.Size(200, 20);
            this.txtValidUntil.TabIndex = 20;
            this.txtValidUntil.Text = "Fecha de Expiración";
            this.txtValidUntil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.DarkBlue;
            this.label18.Location = new System.Drawing.Point(7, 247);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(104, 13);
            this.label18.TabIndex = 18;
            this.label18.Text = "Fecha de Expiración";
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnNew.Location = new System.Drawing.Point(346, 48);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(65, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "Nuevo";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // cmbUser
            // 
            this.cmbUser.DisplayMember = "Login";
            this.cmbUser.Enabled = false;
            this.cmbUser.FormattingEnabled = true;
            this.cmbUser.Location = new System.Drawing.Point(138, 50);
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Size = new System.Drawing.Size(202, 21);
            this.cmbUser.TabIndex = 1;
            this.cmbUser.SelectionChangeCommitted += new System.EventHandler(this.cmbUser_SelectionChangeCommitted);
            // 
            // txtCertificate
            // 
            this.txtCertificate.BackColor = System.Drawing.Color.Transparent;
            this.txtCertificate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCertificate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCertificate.Location = new System.Drawing.Point(138, 211);
            this.txtCertificate.Name = "txtCertificate";
            this.txtCertificate.Size = new System.Drawing.Size(200, 20);
            this.txtCertificate.TabIndex = 21;
            this.txtCertificate.Text = "Serie del Certificado";
            this.txtCertificate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ckUseProxy
            // 
            this.ckUseProxy.AutoSize = true;
            this.ckUseProxy.BackColor = System.Drawing.Color.Transparent;
            this.ckUseProxy.ForeColor = System.Drawing.Color.DarkBlue;
            this.ckUseProxy.Location = new System.Drawing.Point(10, 314);
            this.ckUseProxy.Name = "ckUseProxy";
            this.ckUseProxy.Size = new System.Drawing.Size(106, 17);
            this.ckUseProxy.TabIndex = 7;
            this.ckUseProxy.Text = "Use HTTP Proxy";
            this.ckUseProxy.UseVisualStyleBackColor = false;
            this.ckUseProxy.CheckedChanged += new System.EventHandler(this.ckUseProxy_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.DarkBlue;
            this.label16.Location = new System.Drawing.Point(6, 161);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(91, 13);
            this.label16.TabIndex = 17;
            this.label16.Text = "Verificar conexión";
            // 
            // cmbInbox
            // 
            this.cmbInbox.DisplayMember = "ApplicationInbox";
            this.cmbInbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInbox.FormattingEnabled = true;
            this.cmbInbox.Location = new System.Drawing.Point(138, 278);
            this.cmbInbox.Name = "cmbInbox";
            this.cmbInbox.Size = new System.Drawing.Size(128, 21);
            this.cmbInbox.TabIndex = 6;
            this.cmbInbox.SelectionChangeCommitted += new System.EventHandler(this.cmbInbox_SelectionChangeCommitted);
            // 
            // btnConnection
            // 
            this.btnConnection.Enabled = false;
            this.btnConnection.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnConnection.Image")));
            this.btnConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConnection.Location = new System.Drawing.Point(138, 140);
            this.btnConnection.Name = "btnConnection";
            this.btnConnection.Size = new System.Drawing.Size(103, 55);
            this.btnConnection.TabIndex = 4;
            this.btnConnection.Text = "Login";
            this.btnConnection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConnection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConnection.UseVisualStyleBackColor = true;
            this.btnConnection.Click += new System.EventHandler(this.btnConnection_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Location = new System.Drawing.Point(5, 281);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Casillero:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Location = new System.Drawing.Point(6, 218);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Certificado digital";
            // 
            // cmbWebService
            // 
            this.cmbWebService.DisplayMember = "Url";
            this.cmbWebService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWebService.FormattingEnabled = true;
            this.cmbWebService.Location = new System.Drawing.Point(138, 114);
            this.cmbWebService.Name = "cmbWebService";
            this.cmbWebService.Size = new System.Drawing.Size(263, 21);
            this.cmbWebService.TabIndex = 3;
            this.cmbWebService.SelectionChangeCommitted += new System.EventHandler(this.cmbWebService_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Location = new System.Drawing.Point(6, 117);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Dirección Web Service:";
            // 
            // txtClave
            // 
            this.txtClave.Enabled = false;
            this.txtClave.Location = new System.Drawing.Point(138, 82);
            this.txtClave.Name = "txtClave";
            this.txtClave.PasswordChar = '*';
            this.txtClave.Size = new System.Drawing.Size(202, 20);
            this.txtClave.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(6, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Contraseña:";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUser.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblUser.Location = new System.Drawing.Point(6, 53);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(46, 13);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "Usuario:";
            // 
            // txtroot
            // 
            this.txtroot.Location = new System.Drawing.Point(126, 257);
            this.txtroot.Name = "txtroot";
            this.txtroot.Size = new System.Drawing.Size(148, 20);
            this.txtroot.TabIndex = 8;
            this.txtroot.MouseLeave += new System.EventHandler(this.txtroot_MouseLeave);
            this.txtroot.MouseHover += new System.EventHandler(this.txtroot_MouseHover);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.DarkBlue;
            this.label14.Location = new System.Drawing.Point(7, 254);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "Root:";
            // 
            // grbConnection
            // 
            this.grbConnection.BackColor = System.Drawing.Color.Transparent;
            this.grbConnection.Controls.Add(this.cmbConnectionMode);
            this.grbConnection.Controls.Add(this.label19);
            this.grbConnection.Controls.Add(this.label7);
            this.grbConnection.Controls.Add(this.cmbConnectionType);
            this.grbConnection.Controls.Add(this.lblUploadKB);
            this.grbConnection.Controls.Add(this.lblDownLoadKB);
            this.grbConnection.Controls.Add(this.txtupLoad);
            this.grbConnection.Controls.Add(this.txtDownLoad);
            this.grbConnection.Controls.Add(this.lblVelocidadSubida);
            this.grbConnection.Controls.Add(this.lblVelocidadBajada);
            this.grbConnection.Controls.Add(this.label15);
            this.grbConnection.Controls.Add(this.label5);
            this.grbConnection.Controls.Add(this.lblDownloadSpeed);
            this.grbConnection.Controls.Add(this.lblSendSpeed);
            this.grbConnection.Controls.Add(this.cmbSendSpeed);
            this.grbConnection.Controls.Add(this.cmbDownloadSpeed);
            this.grbConnection.Controls.Add(this.label14);
            this.grbConnection.Controls.Add(this.txtroot);
            this.grbConnection.Controls.Add(this.label17);
            this.grbConnection.Controls.Add(this.cmbOperationSolbelor);
            this.grbConnection.Location = new System.Drawing.Point(440, 5);
            this.grbConnection.Name = "grbConnection";
            this.grbConnection.Size = new System.Drawing.Size(382, 342);
            this.grbConnection.TabIndex = 1;
            this.grbConnection.TabStop = false;
            // 
            // cmbConnectionMode
            // 
            this.cmbConnectionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectionMode.FormattingEnabled = true;
            this.cmbConnectionMode.Items.AddRange(new object[] {
            "Conectado",
            "Solbelor Alterna"});
            this.cmbConnectionMode.Location = new System.Drawing.Point(126, 24);
            this.cmbConnectionMode.Name = "cmbConnectionMode";
            this.cmbConnectionMode.Size = new System.Drawing.Size(191, 21);
            this.cmbConnectionMode.TabIndex = 1;
            this.cmbConnectionMode.SelectionChangeCommitted += new System.EventHandler(this.cmbConnectionMode_SelectionChangeCommitted);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.DarkBlue;
            this.label19.Location = new System.Drawing.Point(10, 24);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(34, 13);
            this.label19.TabIndex = 37;
            this.label19.Text = "Modo";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.DarkBlue;
            this.label7.Location = new System.Drawing.Point(7, 85);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "Tipo de Conexión";
            this.label7.Visible = false;
            // 
            // cmbConnectionType
            // 
            this.cmbConnectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectionType.FormattingEnabled = true;
            this.cmbConnectionType.Items.AddRange(new object[] {
            "< 128 KB/s",
            "128 KB/s",
            "256 KB/s",
            "512 KB/s",
            "1 MB/s",
            "2 MB/s",
            "> 2 MB/s"});
            this.cmbConnectionType.Location = new System.Drawing.Point(126, 85);
            this.cmbConnectionType.Name = "cmbConnectionType";
            this.cmbConnectionType.Size = new System.Drawing.Size(191, 21);
            this.cmbConnectionType.TabIndex = 3;
            this.cmbConnectionType.Visible = false;
            this.cmbConnectionType.SelectionChangeCommitted += new System.EventHandler(this.cmbConnectionType_SelectionChangeCommitted);
            // 
            // lblUploadKB
            // 
            this.lblUploadKB.AutoSize = true;
            this.lblUploadKB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUploadKB.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblUploadKB.Location = new System.Drawing.Point(235, 189);
            this.lblUploadKB.Name = "lblUploadKB";
            this.lblUploadKB.Size = new System.Drawing.Size(21, 13);
            this.lblUploadKB.TabIndex = 34;
            this.lblUploadKB.Text = "KB";
            // 
            // lblDownLoadKB
            // 
            this.lblDownLoadKB.AutoSize = true;
            this.lblDownLoadKB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDownLoadKB.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblDownLoadKB.Location = new System.Drawing.Point(235, 121);
            this.lblDownLoadKB.Name = "lblDownLoadKB";
            this.lblDownLoadKB.Size = new System.Drawing.Size(21, 13);
            this.lblDownLoadKB.TabIndex = 33;
            this.lblDownLoadKB.Text = "KB";
            // 
            // txtupLoad
            // 
            this.txtupLoad.Location = new System.Drawing.Point(126, 186);
            this.txtupLoad.Name = "txtupLoad";
            this.txtupLoad.ReadOnly = true;
            this.txtupLoad.Size = new System.Drawing.Size(106, 20);
            this.txtupLoad.TabIndex = 6;
            // 
            // txtDownLoad
            // 
            this.txtDownLoad.Location = new System.Drawing.Point(126, 118);
            this.txtDownLoad.Name = "txtDownLoad";
            this.txtDownLoad.ReadOnly = true;
            this.txtDownLoad.Size = new System.Drawing.Size(106, 20);
            this.txtDownLoad.TabIndex = 4;
            // 
            // lblVelocidadSubida
            // 
            this.lblVelocidadSubida.AutoSize = true;
            this.lblVelocidadSubida.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVelocidadSubida.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblVelocidadSubida.Location = new System.Drawing.Point(7, 189);
            this.lblVelocidadSubida.Name = "lblVelocidadSubida";
            this.lblVelocidadSubida.Size = new System.Drawing.Size(89, 13);
            this.lblVelocidadSubida.TabIndex = 30;
            this.lblVelocidadSubida.Text = "Velocidad Envío:";
            // 
            // lblVelocidadBajada
            // 
            this.lblVelocidadBajada.AutoSize = true;
            this.lblVelocidadBajada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVelocidadBajada.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblVelocidadBajada.Location = new System.Drawing.Point(7, 118);
            this.lblVelocidadBajada.Name = "lblVelocidadBajada";
            this.lblVelocidadBajada.Size = new System.Drawing.Size(106, 13);
            this.lblVelocidadBajada.TabIndex = 29;
            this.lblVelocidadBajada.Text = "Velocidad Descarga:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.DarkBlue;
            this.label15.Location = new System.Drawing.Point(191, 150);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(16, 13);
            this.label15.TabIndex = 28;
            this.label15.Text = "%";
            this.label15.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Location = new System.Drawing.Point(191, 220);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 13);
            this.label5.TabIndex = 27;
            this.label5.Text = "%";
            this.label5.Visible = false;
            // 
            // lblDownloadSpeed
            // 
            this.lblDownloadSpeed.AutoSize = true;
            this.lblDownloadSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDownloadSpeed.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblDownloadSpeed.Location = new System.Drawing.Point(6, 150);
            this.lblDownloadSpeed.Name = "lblDownloadSpeed";
            this.lblDownloadSpeed.Size = new System.Drawing.Size(113, 13);
            this.lblDownloadSpeed.TabIndex = 26;
            this.lblDownloadSpeed.Text = "Porcentaje  Descarga:";
            this.lblDownloadSpeed.Visible = false;
            // 
            // lblSendSpeed
            // 
            this.lblSendSpeed.AutoSize = true;
            this.lblSendSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSendSpeed.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSendSpeed.Location = new System.Drawing.Point(5, 220);
            this.lblSendSpeed.Name = "lblSendSpeed";
            this.lblSendSpeed.Size = new System.Drawing.Size(108, 13);
            this.lblSendSpeed.TabIndex = 25;
            this.lblSendSpeed.Text = "Porcentaje de Envío:";
            this.lblSendSpeed.Visible = false;
            // 
            // cmbSendSpeed
            // 
            this.cmbSendSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSendSpeed.FormattingEnabled = true;
            this.cmbSendSpeed.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50"});
            this.cmbSendSpeed.Location = new System.Drawing.Point(126, 220);
            this.cmbSendSpeed.Name = "cmbSendSpeed";
            this.cmbSendSpeed.Size = new System.Drawing.Size(62, 21);
            this.cmbSendSpeed.TabIndex = 7;
            this.cmbSendSpeed.Visible = false;
            this.cmbSendSpeed.SelectionChangeCommitted += new System.EventHandler(this.cmbSendSpeed_SelectionChangeCommitted);
            // 
            // cmbDownloadSpeed
            // 
            this.cmbDownloadSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDownloadSpeed.FormattingEnabled = true;
            this.cmbDownloadSpeed.Items.AddRange(new object[] {
            "5",
            "10 ",
            "20",
            "30",
            "40",
            "50"});
            this.cmbDownloadSpeed.Location = new System.Drawing.Point(126, 150);
            this.cmbDownloadSpeed.Name = "cmbDownloadSpeed";
            this.cmbDownloadSpeed.Size = new System.Drawing.Size(62, 21);
            this.cmbDownloadSpeed.TabIndex = 5;
            this.cmbDownloadSpeed.Visible = false;
            this.cmbDownloadSpeed.SelectionChangeCommitted += new System.EventHandler(this.cmbDownloadSpeed_SelectionChangeCommitted);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.DarkBlue;
            this.label17.Location = new System.Drawing.Point(7, 53);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(99, 13);
            this.label17.TabIndex = 19;
            this.label17.Text = "Operación de SOLBELOR:";
            // 
            // cmbOperationSolbelor
            // 
            this.cmbOperationSolbelor.DisplayMember = "Operation";
            this.cmbOperationSolbelor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperationSolbelor.FormattingEnabled = true;
            this.cmbOperationSolbelor.Location = new System.Drawing.Point(126, 53);
            this.cmbOperationSolbelor.Name = "cmbOperationSolbelor";
            this.cmbOperationSolbelor.Size = new System.Drawing.Size(191, 21);
            this.cmbOperationSolbelor.TabIndex = 2;
            this.cmbOperationSolbelor.SelectionChangeCommitted += new System.EventHandler(this.cmbOperationSolbelor_SelectionChangeCommitted);
            // 
            // grbParameter
            // 
            this.grbParameter.BackColor = System.Drawing.Color.Transparent;
            this.grbParameter.Controls.Add(this.txtPasswordProxy);
            this.grbParameter.Controls.Add(this.label13);
            this.grbParameter.Controls.Add(this.txtUserProxy);
            this.grbParameter.Controls.Add(this.label12);
            this.grbParameter.Controls.Add(this.txtDomain);
            this.grbParameter.Controls.Add(this.label11);
            this.grbParameter.Controls.Add(this.cmbAuntentication);
            this.grbParameter.Controls.Add(this.label10);
            this.grbParameter.Controls.Add(this.txtPort);
            this.grbParameter.Controls.Add(this.label9);
            this.grbParameter.Controls.Add(this.txtProxy);
            this.grbParameter.Controls.Add(this.label8);
            this.grbParameter.Location = new System.Drawing.Point(12, 348);
            this.grbParameter.Name = "grbParameter";
            this.grbParameter.Size = new System.Drawing.Size(810, 105);
            this.grbParameter.TabIndex = 2;
            this.grbParameter.TabStop = false;
            this.grbParameter.Visible = false;
            // 
            // txtPasswordProxy
            // 
            this.txtPasswordProxy.Location = new System.Drawing.Point(550, 76);
            this.txtPasswordProxy.Name = "txtPasswordProxy";
            this.txtPasswordProxy.PasswordChar = '*';
            this.txtPasswordProxy.Size = new System.Drawing.Size(161, 20);
            this.txtPasswordProxy.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.DarkBlue;
            this.label13.Location = new System.Drawing.Point(434, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "Contraseña:";
            // 
            // txtUserProxy
            // 
            this.txtUserProxy.Location = new System.Drawing.Point(166, 76);
            this.txtUserProxy.Name = "txtUserProxy";
            this.txtUserProxy.Size = new System.Drawing.Size(174, 20);
            this.txtUserProxy.TabIndex = 4;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.DarkBlue;
            this.label12.Location = new System.Drawing.Point(6, 79);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(46, 13);
            this.label12.TabIndex = 16;
            this.label12.Text = "Usuario:";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(166, 51);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(174, 20);
            this.txtDomain.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkBlue;
            this.label11.Location = new System.Drawing.Point(7, 51);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Dominio:";
            // 
            // cmbAuntentication
            // 
            this.cmbAuntentication.DisplayMember = "Autentication";
            this.cmbAuntentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAuntentication.FormattingEnabled = true;
            this.cmbAuntentication.Location = new System.Drawing.Point(550, 48);
            this.cmbAuntentication.Name = "cmbAuntentication";
            this.cmbAuntentication.Size = new System.Drawing.Size(161, 21);
            this.cmbAuntentication.TabIndex = 3;
            this.cmbAuntentication.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.DarkBlue;
            this.label10.Location = new System.Drawing.Point(435, 51);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "Autenticación:";
            this.label10.Visible = false;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(550, 22);
            this.txtPort.Mask = "99999";
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(161, 20);
            this.txtPort.TabIndex = 1;
            this.txtPort.ValidatingType = typeof(int);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkBlue;
            this.label9.Location = new System.Drawing.Point(434, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Puerto:";
            // 
            // txtProxy
            // 
            this.txtProxy.Location = new System.Drawing.Point(166, 22);
            this.txtProxy.Name = "txtProxy";
            this.txtProxy.Size = new System.Drawing.Size(174, 20);
            this.txtProxy.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Location = new System.Drawing.Point(6, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "HTTP Proxy:";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSave.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(166, 13);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(148, 60);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Guardar";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(550, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(148, 60);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Location = new System.Drawing.Point(12, 554);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(810, 82);
            this.panel1.TabIndex = 3;
            // 
            // ttConfig
            // 
            this.ttConfig.AutomaticDelay = 0;
            this.ttConfig.IsBalloon = true;
            this.ttConfig.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttConfig.ToolTipTitle = "Para unidades de red:";
            // 
            // lblNuevaVersion
            // 
            this.lblNuevaVersion.AutoSize = true;
            this.lblNuevaVersion.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNuevaVersion.ForeColor = System.Drawing.Color.Red;
            this.lblNuevaVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNuevaVersion.Location = new System.Drawing.Point(16, 5);
            this.lblNuevaVersion.Name = "lblNuevaVersion";
            this.lblNuevaVersion.Size = new System.Drawing.Size(107, 20);
            this.lblNuevaVersion.TabIndex = 4;
            this.lblNuevaVersion.Text = "NuevaVersion";
            this.lblNuevaVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNuevaVersion.Visible = false;
            // 
            // lblNuevaVersionMensaje
            // 
            this.lblNuevaVersionMensaje.AutoSize = true;
            this.lblNuevaVersionMensaje.Font = new System.Drawing.Font("Constantia", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNuevaVersionMensaje.ForeColor = System.Drawing.Color.Black;
            this.lblNuevaVersionMensaje.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNuevaVersionMensaje.Location = new System.Drawing.Point(-2, 24);
            this.lblNuevaVersionMensaje.Name = "lblNuevaVersionMensaje";
            this.lblNuevaVersionMensaje.Size = new System.Drawing.Size(795, 14);
            this.lblNuevaVersionMensaje.TabIndex = 5;
            this.lblNuevaVersionMensaje.Text = "Para evitar inconvenientes o experimentar un comportamiento inesperado de la aplicación debe actualizar a la última versión en la siguiente dirección:";
            this.lblNuevaVersionMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNuevaVersionMensaje.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SOLBELOR.ClientApp.Properties.Resources.Info;
            this.pictureBox1.InitialImage = global::SOLBELOR.ClientApp.Properties.Resources.Info;
            this.pictureBox1.Location = new System.Drawing.Point(1, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // lnkClienteDesktop
            // 
            this.lnkClienteDesktop.AutoSize = true;
            this.lnkClienteDesktop.Location = new System.Drawing.Point(-2, 43);
            this.lnkClienteDesktop.Name = "lnkClienteDesktop";
            this.lnkClienteDesktop.Size = new System.Drawing.Size(0, 13);
            this.lnkClienteDesktop.TabIndex = 7;
            this.lnkClienteDesktop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClienteDesktop_LinkClicked);
            // 
            // pnlNuevaVersion
            // 
            this.pnlNuevaVersion.Controls.Add(this.lnkClienteDesktop);
            this.pnlNuevaVersion.Controls.Add(this.lblNuevaVersion);
            this.pnlNuevaVersion.Controls.Add(this.pictureBox1);
            this.pnlNuevaVersion.Controls.Add(this.lblNuevaVersionMensaje);
            this.pnlNuevaVersion.Location = new System.Drawing.Point(13, 456);
            this.pnlNuevaVersion.Name = "pnlNuevaVersion";
            this.pnlNuevaVersion.Size = new System.Drawing.Size(809, 61);
            this.pnlNuevaVersion.TabIndex = 8;
            this.pnlNuevaVersion.Visible = false;
            // 
            // timerCheckVersion
            // 
            this.timerCheckVersion.Interval = 86400000;
            this.timerCheckVersion.Tick += new System.EventHandler(this.timerCheckVersion_Tick);
            // 
            // frmClientSOLBELOR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(834, 638);
            this.ControlBox = false;
            this.Controls.Add(this.pnlNuevaVersion);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grbParameter);
            this.Controls.Add(this.grbConnection);
            this.Controls.Add(this.grbUser);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClientSOLBELOR";
            this.Opacity = 0.1D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración";
            this.Load += new System.EventHandler(this.frmClientSOLBELOR_Load);
            this.grbUser.ResumeLayout(false);
            this.grbUser.PerformLayout();
            this.grbConnection.ResumeLayout(false);
            this.grbConnection.PerformLayout();
            this.grbParameter.ResumeLayout(false);
            this.grbParameter.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlNuevaVersion.ResumeLayout(false);
            this.pnlNuevaVersion.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbUser;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.GroupBox grbConnection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtClave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox grbParameter;
        private System.Windows.Forms.TextBox txtPasswordProxy;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtUserProxy;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbAuntentication;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.MaskedTextBox txtPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtProxy;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox ckUseProxy;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtroot;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnConnection;
        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbOperationSolbelor;
        private System.Windows.Forms.Label txtCertificate;
        private System.Windows.Forms.ComboBox cmbInbox;
        public System.Windows.Forms.ComboBox cmbUser;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Label lblDownloadSpeed;
        private System.Windows.Forms.Label lblSendSpeed;
        private System.Windows.Forms.ComboBox cmbSendSpeed;
        private System.Windows.Forms.ComboBox cmbDownloadSpeed;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtupLoad;
        private System.Windows.Forms.TextBox txtDownLoad;
        private System.Windows.Forms.Label lblVelocidadSubida;
        private System.Windows.Forms.Label lblVelocidadBajada;
        private System.Windows.Forms.Label lblUploadKB;
        private System.Windows.Forms.Label lblDownLoadKB;
        private System.Windows.Forms.ComboBox cmbConnectionType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label txtValidUntil;
        private System.Windows.Forms.ComboBox cmbConnectionMode;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.ComboBox cmbWebService;
        public System.Windows.Forms.ComboBox cmbApplication;
        private System.Windows.Forms.Label lblAplication;
        private System.Windows.Forms.Button btnApplication;
        private System.Windows.Forms.ToolTip ttConfig;
        private System.Windows.Forms.Label lblNuevaVersion;
        private System.Windows.Forms.Label lblNuevaVersionMensaje;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel lnkClienteDesktop;
        private System.Windows.Forms.Panel pnlNuevaVersion;
        private System.Windows.Forms.Button btnProbarConexion;
        private System.Windows.Forms.Timer timerCheckVersion;
    }
}
