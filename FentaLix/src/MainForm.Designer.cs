namespace FentaLix
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.button2 = new System.Windows.Forms.Button();
            this.txtCom = new System.Windows.Forms.TextBox();
            this.btnAutoSelectComPort = new System.Windows.Forms.Button();
            this.btnReadDatabaseVersion = new System.Windows.Forms.Button();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.txtMap = new System.Windows.Forms.TextBox();
            this.txtDllVersion = new System.Windows.Forms.TextBox();
            this.linkCustomerSupport = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnTestWaveFile = new System.Windows.Forms.Button();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.linkHelpPage = new System.Windows.Forms.LinkLabel();
            this.linkInstallDriver = new System.Windows.Forms.LinkLabel();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtModule = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFirmwareVersion = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDatabaseVersion = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelDatabaseVersion = new System.Windows.Forms.Label();
            this.btnShowErrorLog = new System.Windows.Forms.Button();
            this.cbManuelComPorts = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.linkHelpComPage = new System.Windows.Forms.LinkLabel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.plRightside = new System.Windows.Forms.Panel();
            this.btnContact = new System.Windows.Forms.Button();
            this.firmware = new System.Windows.Forms.TextBox();
            this.databaseVersion = new System.Windows.Forms.TextBox();
            this.module = new System.Windows.Forms.TextBox();
            this.dll = new System.Windows.Forms.TextBox();
            this.btnReadFromGPS = new System.Windows.Forms.Button();
            this.btnSupport = new System.Windows.Forms.Button();
            this.btnWebpage = new System.Windows.Forms.Button();
            this.plBottom = new System.Windows.Forms.Panel();
            this.btWin10ChangeSound = new System.Windows.Forms.Button();
            this.btUpdateDiscretePackage = new System.Windows.Forms.Button();
            this.pbDiscreteSoundIcon = new System.Windows.Forms.PictureBox();
            this.btUpdateOriginalPackage = new System.Windows.Forms.Button();
            this.lblUpdateSound = new System.Windows.Forms.Label();
            this.pbOriginalSoundIcon = new System.Windows.Forms.PictureBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblHeaderTitle = new System.Windows.Forms.Label();
            this.lblVersionCopyright = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.btnForceDownloadTranslations = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.plRightside.SuspendLayout();
            this.plBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDiscreteSoundIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOriginalSoundIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(216, 159);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "Les inn dll";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtCom
            // 
            this.txtCom.Location = new System.Drawing.Point(120, 648);
            this.txtCom.Name = "txtCom";
            this.txtCom.Size = new System.Drawing.Size(113, 20);
            this.txtCom.TabIndex = 11;
            // 
            // btnAutoSelectComPort
            // 
            this.btnAutoSelectComPort.Location = new System.Drawing.Point(240, 646);
            this.btnAutoSelectComPort.Name = "btnAutoSelectComPort";
            this.btnAutoSelectComPort.Size = new System.Drawing.Size(75, 23);
            this.btnAutoSelectComPort.TabIndex = 12;
            this.btnAutoSelectComPort.Text = "Auto Select Com";
            this.btnAutoSelectComPort.UseVisualStyleBackColor = true;
            this.btnAutoSelectComPort.Click += new System.EventHandler(this.btnAutoSelectComPort_Click);
            // 
            // btnReadDatabaseVersion
            // 
            this.btnReadDatabaseVersion.Location = new System.Drawing.Point(216, 27);
            this.btnReadDatabaseVersion.Name = "btnReadDatabaseVersion";
            this.btnReadDatabaseVersion.Size = new System.Drawing.Size(75, 23);
            this.btnReadDatabaseVersion.TabIndex = 13;
            this.btnReadDatabaseVersion.Text = " Les inn";
            this.btnReadDatabaseVersion.UseVisualStyleBackColor = true;
            this.btnReadDatabaseVersion.Click += new System.EventHandler(this.btnReadDatabaseVersion_Click);
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.Location = new System.Drawing.Point(96, 81);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new System.Drawing.Size(113, 20);
            this.txtSerialNumber.TabIndex = 17;
            // 
            // txtMap
            // 
            this.txtMap.Location = new System.Drawing.Point(96, 133);
            this.txtMap.Name = "txtMap";
            this.txtMap.Size = new System.Drawing.Size(113, 20);
            this.txtMap.TabIndex = 17;
            // 
            // txtDllVersion
            // 
            this.txtDllVersion.Location = new System.Drawing.Point(96, 159);
            this.txtDllVersion.Name = "txtDllVersion";
            this.txtDllVersion.Size = new System.Drawing.Size(113, 20);
            this.txtDllVersion.TabIndex = 11;
            // 
            // linkCustomerSupport
            // 
            this.linkCustomerSupport.AutoSize = true;
            this.linkCustomerSupport.Location = new System.Drawing.Point(402, 756);
            this.linkCustomerSupport.Name = "linkCustomerSupport";
            this.linkCustomerSupport.Size = new System.Drawing.Size(81, 15);
            this.linkCustomerSupport.TabIndex = 19;
            this.linkCustomerSupport.TabStop = true;
            this.linkCustomerSupport.Text = "Kundeservice";
            this.linkCustomerSupport.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 651);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "Com-port";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 15);
            this.label4.TabIndex = 21;
            this.label4.Text = "Map";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 15);
            this.label5.TabIndex = 22;
            this.label5.Text = "Serienummer";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 162);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 15);
            this.label6.TabIndex = 23;
            this.label6.Text = "Dll";
            // 
            // btnTestWaveFile
            // 
            this.btnTestWaveFile.Location = new System.Drawing.Point(421, 675);
            this.btnTestWaveFile.Name = "btnTestWaveFile";
            this.btnTestWaveFile.Size = new System.Drawing.Size(142, 23);
            this.btnTestWaveFile.TabIndex = 25;
            this.btnTestWaveFile.Text = "Spill av alle lydene";
            this.btnTestWaveFile.UseVisualStyleBackColor = true;
            this.btnTestWaveFile.Click += new System.EventHandler(this.btnTestWaveFile_Click);
            // 
            // tbMessage
            // 
            this.tbMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(233)))));
            this.tbMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbMessage.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(146)))), ((int)(((byte)(173)))));
            this.tbMessage.Location = new System.Drawing.Point(44, 364);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ReadOnly = true;
            this.tbMessage.Size = new System.Drawing.Size(556, 39);
            this.tbMessage.TabIndex = 34;
            this.tbMessage.Text = "...";
            this.tbMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // linkHelpPage
            // 
            this.linkHelpPage.AutoSize = true;
            this.linkHelpPage.Location = new System.Drawing.Point(644, 618);
            this.linkHelpPage.Name = "linkHelpPage";
            this.linkHelpPage.Size = new System.Drawing.Size(36, 15);
            this.linkHelpPage.TabIndex = 40;
            this.linkHelpPage.TabStop = true;
            this.linkHelpPage.Text = "Hjelp";
            this.linkHelpPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelpPage_LinkClicked);
            // 
            // linkInstallDriver
            // 
            this.linkInstallDriver.AutoSize = true;
            this.linkInstallDriver.Location = new System.Drawing.Point(402, 785);
            this.linkInstallDriver.Name = "linkInstallDriver";
            this.linkInstallDriver.Size = new System.Drawing.Size(83, 15);
            this.linkInstallDriver.TabIndex = 41;
            this.linkInstallDriver.TabStop = true;
            this.linkInstallDriver.Text = "Installer driver";
            this.linkInstallDriver.Visible = false;
            this.linkInstallDriver.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInstallDriver_LinkClicked);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(145, 967);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(113, 20);
            this.txtUsername.TabIndex = 30;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(145, 996);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(113, 20);
            this.txtPassword.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 970);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 15);
            this.label1.TabIndex = 32;
            this.label1.Text = "Brukernavn";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(66, 999);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 15);
            this.label2.TabIndex = 33;
            this.label2.Text = "Passord";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 15);
            this.label7.TabIndex = 44;
            this.label7.Text = "Module";
            // 
            // txtModule
            // 
            this.txtModule.Location = new System.Drawing.Point(96, 107);
            this.txtModule.Name = "txtModule";
            this.txtModule.Size = new System.Drawing.Size(113, 20);
            this.txtModule.TabIndex = 43;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 15);
            this.label9.TabIndex = 46;
            this.label9.Text = "Firmware";
            // 
            // txtFirmwareVersion
            // 
            this.txtFirmwareVersion.Location = new System.Drawing.Point(96, 29);
            this.txtFirmwareVersion.Name = "txtFirmwareVersion";
            this.txtFirmwareVersion.Size = new System.Drawing.Size(113, 20);
            this.txtFirmwareVersion.TabIndex = 45;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 58);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 15);
            this.label10.TabIndex = 48;
            this.label10.Text = "Database";
            // 
            // txtDatabaseVersion
            // 
            this.txtDatabaseVersion.Location = new System.Drawing.Point(96, 55);
            this.txtDatabaseVersion.Name = "txtDatabaseVersion";
            this.txtDatabaseVersion.Size = new System.Drawing.Size(113, 20);
            this.txtDatabaseVersion.TabIndex = 47;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtSerialNumber);
            this.groupBox1.Controls.Add(this.btnReadDatabaseVersion);
            this.groupBox1.Controls.Add(this.txtMap);
            this.groupBox1.Controls.Add(this.txtFirmwareVersion);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtDatabaseVersion);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtModule);
            this.groupBox1.Controls.Add(this.txtDllVersion);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(27, 675);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 199);
            this.groupBox1.TabIndex = 49;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Versjon";
            // 
            // labelDatabaseVersion
            // 
            this.labelDatabaseVersion.AutoSize = true;
            this.labelDatabaseVersion.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelDatabaseVersion.Location = new System.Drawing.Point(20, 588);
            this.labelDatabaseVersion.Name = "labelDatabaseVersion";
            this.labelDatabaseVersion.Size = new System.Drawing.Size(0, 15);
            this.labelDatabaseVersion.TabIndex = 51;
            // 
            // btnShowErrorLog
            // 
            this.btnShowErrorLog.Location = new System.Drawing.Point(421, 646);
            this.btnShowErrorLog.Name = "btnShowErrorLog";
            this.btnShowErrorLog.Size = new System.Drawing.Size(142, 23);
            this.btnShowErrorLog.TabIndex = 52;
            this.btnShowErrorLog.Text = "Vis feillogg";
            this.btnShowErrorLog.UseVisualStyleBackColor = true;
            this.btnShowErrorLog.Click += new System.EventHandler(this.btnShowErrorLog_Click);
            // 
            // cbManuelComPorts
            // 
            this.cbManuelComPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbManuelComPorts.FormattingEnabled = true;
            this.cbManuelComPorts.Location = new System.Drawing.Point(159, 617);
            this.cbManuelComPorts.Name = "cbManuelComPorts";
            this.cbManuelComPorts.Size = new System.Drawing.Size(73, 21);
            this.cbManuelComPorts.TabIndex = 53;
            this.cbManuelComPorts.SelectedIndexChanged += new System.EventHandler(this.cbManuelComPorts_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(41, 620);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(133, 15);
            this.label8.TabIndex = 54;
            this.label8.Text = "Finn Com-port manuelt";
            // 
            // linkHelpComPage
            // 
            this.linkHelpComPage.AutoSize = true;
            this.linkHelpComPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkHelpComPage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkHelpComPage.LinkColor = System.Drawing.Color.Black;
            this.linkHelpComPage.Location = new System.Drawing.Point(239, 613);
            this.linkHelpComPage.Name = "linkHelpComPage";
            this.linkHelpComPage.Size = new System.Drawing.Size(33, 36);
            this.linkHelpComPage.TabIndex = 55;
            this.linkHelpComPage.TabStop = true;
            this.linkHelpComPage.Text = "?";
            this.linkHelpComPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelpComPage_LinkClicked);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(0, 404);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(761, 90);
            this.webBrowser1.TabIndex = 56;
            this.webBrowser1.Url = new System.Uri("http://www.vendor.example/usrfiles/map/banner/CC.html", System.UriKind.Absolute);
            // 
            // plRightside
            // 
            this.plRightside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.plRightside.Controls.Add(this.btnContact);
            this.plRightside.Controls.Add(this.firmware);
            this.plRightside.Controls.Add(this.databaseVersion);
            this.plRightside.Controls.Add(this.module);
            this.plRightside.Controls.Add(this.dll);
            this.plRightside.Controls.Add(this.btnReadFromGPS);
            this.plRightside.Controls.Add(this.btnSupport);
            this.plRightside.Controls.Add(this.btnWebpage);
            this.plRightside.Location = new System.Drawing.Point(638, 213);
            this.plRightside.Name = "plRightside";
            this.plRightside.Size = new System.Drawing.Size(249, 357);
            this.plRightside.TabIndex = 57;
            // 
            // btnContact
            // 
            this.btnContact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btnContact.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnContact.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnContact.FlatAppearance.BorderSize = 0;
            this.btnContact.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btnContact.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(238)))), ((int)(((byte)(228)))));
            this.btnContact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContact.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContact.ForeColor = System.Drawing.Color.Black;
            this.btnContact.Image = global::FentaLix.Properties.Resources.contact;
            this.btnContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnContact.Location = new System.Drawing.Point(27, 151);
            this.btnContact.Margin = new System.Windows.Forms.Padding(0);
            this.btnContact.Name = "btnContact";
            this.btnContact.Size = new System.Drawing.Size(211, 32);
            this.btnContact.TabIndex = 66;
            this.btnContact.Text = "          Contact TORVADOR";
            this.btnContact.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnContact.UseVisualStyleBackColor = false;
            this.btnContact.Click += new System.EventHandler(this.OnContactButtonClicked);
            // 
            // firmware
            // 
            this.firmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.firmware.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.firmware.ForeColor = System.Drawing.Color.DimGray;
            this.firmware.Location = new System.Drawing.Point(63, 264);
            this.firmware.Name = "firmware";
            this.firmware.Size = new System.Drawing.Size(150, 13);
            this.firmware.TabIndex = 51;
            this.firmware.Text = "Firmware";
            // 
            // databaseVersion
            // 
            this.databaseVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.databaseVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.databaseVersion.ForeColor = System.Drawing.Color.DimGray;
            this.databaseVersion.Location = new System.Drawing.Point(63, 244);
            this.databaseVersion.Name = "databaseVersion";
            this.databaseVersion.Size = new System.Drawing.Size(150, 13);
            this.databaseVersion.TabIndex = 52;
            this.databaseVersion.Text = "Database";
            // 
            // module
            // 
            this.module.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.module.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.module.ForeColor = System.Drawing.Color.DimGray;
            this.module.Location = new System.Drawing.Point(63, 304);
            this.module.Name = "module";
            this.module.Size = new System.Drawing.Size(150, 13);
            this.module.TabIndex = 50;
            this.module.Text = "Module";
            // 
            // dll
            // 
            this.dll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.dll.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dll.ForeColor = System.Drawing.Color.DimGray;
            this.dll.Location = new System.Drawing.Point(63, 284);
            this.dll.Name = "dll";
            this.dll.Size = new System.Drawing.Size(150, 13);
            this.dll.TabIndex = 49;
            this.dll.Text = "Dll";
            // 
            // btnReadFromGPS
            // 
            this.btnReadFromGPS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btnReadFromGPS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReadFromGPS.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnReadFromGPS.FlatAppearance.BorderSize = 0;
            this.btnReadFromGPS.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btnReadFromGPS.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(238)))), ((int)(((byte)(228)))));
            this.btnReadFromGPS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReadFromGPS.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReadFromGPS.ForeColor = System.Drawing.Color.Black;
            this.btnReadFromGPS.Image = global::FentaLix.Properties.Resources.info;
            this.btnReadFromGPS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReadFromGPS.Location = new System.Drawing.Point(27, 202);
            this.btnReadFromGPS.Margin = new System.Windows.Forms.Padding(0);
            this.btnReadFromGPS.Name = "btnReadFromGPS";
            this.btnReadFromGPS.Size = new System.Drawing.Size(211, 32);
            this.btnReadFromGPS.TabIndex = 67;
            this.btnReadFromGPS.Text = "          Read info from GPS";
            this.btnReadFromGPS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReadFromGPS.UseVisualStyleBackColor = false;
            this.btnReadFromGPS.Click += new System.EventHandler(this.btnReadDatabaseVersion_Click);
            // 
            // btnSupport
            // 
            this.btnSupport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btnSupport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupport.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSupport.FlatAppearance.BorderSize = 0;
            this.btnSupport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btnSupport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(238)))), ((int)(((byte)(228)))));
            this.btnSupport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupport.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSupport.ForeColor = System.Drawing.Color.Black;
            this.btnSupport.Image = global::FentaLix.Properties.Resources.support;
            this.btnSupport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSupport.Location = new System.Drawing.Point(27, 102);
            this.btnSupport.Margin = new System.Windows.Forms.Padding(0);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(211, 32);
            this.btnSupport.TabIndex = 65;
            this.btnSupport.Text = "          Support";
            this.btnSupport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSupport.UseVisualStyleBackColor = false;
            this.btnSupport.Click += new System.EventHandler(this.OnSupportButtonClicked);
            // 
            // btnWebpage
            // 
            this.btnWebpage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btnWebpage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWebpage.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnWebpage.FlatAppearance.BorderSize = 0;
            this.btnWebpage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btnWebpage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(238)))), ((int)(((byte)(228)))));
            this.btnWebpage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWebpage.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWebpage.ForeColor = System.Drawing.Color.Black;
            this.btnWebpage.Image = global::FentaLix.Properties.Resources.Home;
            this.btnWebpage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWebpage.Location = new System.Drawing.Point(27, 52);
            this.btnWebpage.Margin = new System.Windows.Forms.Padding(0);
            this.btnWebpage.Name = "btnWebpage";
            this.btnWebpage.Size = new System.Drawing.Size(211, 32);
            this.btnWebpage.TabIndex = 64;
            this.btnWebpage.Text = "          Webpage";
            this.btnWebpage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWebpage.UseVisualStyleBackColor = false;
            this.btnWebpage.Click += new System.EventHandler(this.OnWebpageButtonClicked);
            // 
            // plBottom
            // 
            this.plBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.plBottom.Controls.Add(this.btWin10ChangeSound);
            this.plBottom.Controls.Add(this.btUpdateDiscretePackage);
            this.plBottom.Controls.Add(this.pbDiscreteSoundIcon);
            this.plBottom.Controls.Add(this.btUpdateOriginalPackage);
            this.plBottom.Controls.Add(this.lblUpdateSound);
            this.plBottom.Controls.Add(this.pbOriginalSoundIcon);
            this.plBottom.Location = new System.Drawing.Point(0, 492);
            this.plBottom.Name = "plBottom";
            this.plBottom.Size = new System.Drawing.Size(646, 78);
            this.plBottom.TabIndex = 58;
            // 
            // btWin10ChangeSound
            // 
            this.btWin10ChangeSound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btWin10ChangeSound.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btWin10ChangeSound.FlatAppearance.BorderSize = 0;
            this.btWin10ChangeSound.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btWin10ChangeSound.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(238)))), ((int)(((byte)(228)))));
            this.btWin10ChangeSound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWin10ChangeSound.Font = new System.Drawing.Font("Verdana", 11.25F);
            this.btWin10ChangeSound.ForeColor = System.Drawing.Color.Black;
            this.btWin10ChangeSound.Location = new System.Drawing.Point(24, 26);
            this.btWin10ChangeSound.Margin = new System.Windows.Forms.Padding(0);
            this.btWin10ChangeSound.Name = "btWin10ChangeSound";
            this.btWin10ChangeSound.Size = new System.Drawing.Size(170, 32);
            this.btWin10ChangeSound.TabIndex = 64;
            this.btWin10ChangeSound.Text = "OPPDATER LYD";
            this.btWin10ChangeSound.UseVisualStyleBackColor = false;
            this.btWin10ChangeSound.Visible = false;
            this.btWin10ChangeSound.Click += new System.EventHandler(this.btWin10ChangeSound_Click);
            // 
            // btUpdateDiscretePackage
            // 
            this.btUpdateDiscretePackage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btUpdateDiscretePackage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btUpdateDiscretePackage.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btUpdateDiscretePackage.FlatAppearance.BorderSize = 0;
            this.btUpdateDiscretePackage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btUpdateDiscretePackage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(238)))), ((int)(((byte)(228)))));
            this.btUpdateDiscretePackage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUpdateDiscretePackage.Font = new System.Drawing.Font("Verdana", 11.25F);
            this.btUpdateDiscretePackage.ForeColor = System.Drawing.Color.Black;
            this.btUpdateDiscretePackage.Location = new System.Drawing.Point(443, 23);
            this.btUpdateDiscretePackage.Margin = new System.Windows.Forms.Padding(0);
            this.btUpdateDiscretePackage.Name = "btUpdateDiscretePackage";
            this.btUpdateDiscretePackage.Size = new System.Drawing.Size(120, 32);
            this.btUpdateDiscretePackage.TabIndex = 63;
            this.btUpdateDiscretePackage.Text = "DISCRETE";
            this.btUpdateDiscretePackage.UseVisualStyleBackColor = false;
            this.btUpdateDiscretePackage.Click += new System.EventHandler(this.btnDiskretSound_Click);
            // 
            // pbDiscreteSoundIcon
            // 
            this.pbDiscreteSoundIcon.Image = global::FentaLix.Properties.Resources.sound_icon;
            this.pbDiscreteSoundIcon.Location = new System.Drawing.Point(399, 23);
            this.pbDiscreteSoundIcon.Name = "pbDiscreteSoundIcon";
            this.pbDiscreteSoundIcon.Size = new System.Drawing.Size(36, 35);
            this.pbDiscreteSoundIcon.TabIndex = 62;
            this.pbDiscreteSoundIcon.TabStop = false;
            // 
            // btUpdateOriginalPackage
            // 
            this.btUpdateOriginalPackage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btUpdateOriginalPackage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btUpdateOriginalPackage.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btUpdateOriginalPackage.FlatAppearance.BorderSize = 0;
            this.btUpdateOriginalPackage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.btUpdateOriginalPackage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(238)))), ((int)(((byte)(228)))));
            this.btUpdateOriginalPackage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUpdateOriginalPackage.Font = new System.Drawing.Font("Verdana", 11.25F);
            this.btUpdateOriginalPackage.ForeColor = System.Drawing.Color.Black;
            this.btUpdateOriginalPackage.Location = new System.Drawing.Point(244, 23);
            this.btUpdateOriginalPackage.Margin = new System.Windows.Forms.Padding(0);
            this.btUpdateOriginalPackage.Name = "btUpdateOriginalPackage";
            this.btUpdateOriginalPackage.Size = new System.Drawing.Size(120, 32);
            this.btUpdateOriginalPackage.TabIndex = 61;
            this.btUpdateOriginalPackage.Text = "ORIGINAL";
            this.btUpdateOriginalPackage.UseVisualStyleBackColor = false;
            this.btUpdateOriginalPackage.Click += new System.EventHandler(this.btnOrginalSound_Click);
            // 
            // lblUpdateSound
            // 
            this.lblUpdateSound.AutoSize = true;
            this.lblUpdateSound.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateSound.Font = new System.Drawing.Font("Verdana", 11.25F);
            this.lblUpdateSound.Location = new System.Drawing.Point(26, 33);
            this.lblUpdateSound.Name = "lblUpdateSound";
            this.lblUpdateSound.Size = new System.Drawing.Size(169, 23);
            this.lblUpdateSound.TabIndex = 61;
            this.lblUpdateSound.Text = "CHANGE SOUND";
            // 
            // pbOriginalSoundIcon
            // 
            this.pbOriginalSoundIcon.Image = global::FentaLix.Properties.Resources.sound_icon;
            this.pbOriginalSoundIcon.Location = new System.Drawing.Point(200, 23);
            this.pbOriginalSoundIcon.Name = "pbOriginalSoundIcon";
            this.pbOriginalSoundIcon.Size = new System.Drawing.Size(36, 35);
            this.pbOriginalSoundIcon.TabIndex = 61;
            this.pbOriginalSoundIcon.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(181)))), ((int)(((byte)(225)))));
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(21, 19);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(348, 15);
            this.lblHeader.TabIndex = 59;
            this.lblHeader.Text = "FENTALIX / AUTOGEAR UPDATE SOFTWARE";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.AutoSize = true;
            this.lblHeaderTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(138)))), ((int)(((byte)(173)))));
            this.lblHeaderTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderTitle.ForeColor = System.Drawing.Color.White;
            this.lblHeaderTitle.Location = new System.Drawing.Point(21, 38);
            this.lblHeaderTitle.Name = "lblHeaderTitle";
            this.lblHeaderTitle.Size = new System.Drawing.Size(445, 36);
            this.lblHeaderTitle.TabIndex = 60;
            this.lblHeaderTitle.Text = "SPEED CAMERA DETECTOR";
            // 
            // lblVersionCopyright
            // 
            this.lblVersionCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersionCopyright.AutoSize = true;
            this.lblVersionCopyright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(121)))), ((int)(((byte)(237)))));
            this.lblVersionCopyright.Location = new System.Drawing.Point(778, 16);
            this.lblVersionCopyright.Name = "lblVersionCopyright";
            this.lblVersionCopyright.Size = new System.Drawing.Size(103, 15);
            this.lblVersionCopyright.TabIndex = 61;
            this.lblVersionCopyright.Text = "v 1.6.4 / TORVADOR AS";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = global::FentaLix.Properties.Resources.landscape;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(887, 214);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // UpdateButton
            // 
            this.UpdateButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.UpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UpdateButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(138)))), ((int)(((byte)(173)))));
            this.UpdateButton.FlatAppearance.BorderSize = 10;
            this.UpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.UpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(228)))), ((int)(((byte)(218)))));
            this.UpdateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UpdateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(138)))), ((int)(((byte)(173)))));
            this.UpdateButton.Image = global::FentaLix.Properties.Resources.update_icon;
            this.UpdateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.UpdateButton.Location = new System.Drawing.Point(187, 265);
            this.UpdateButton.Margin = new System.Windows.Forms.Padding(0);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(265, 71);
            this.UpdateButton.TabIndex = 16;
            this.UpdateButton.Text = "UPDATE";
            this.UpdateButton.UseVisualStyleBackColor = false;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // btnForceDownloadTranslations
            // 
            this.btnForceDownloadTranslations.Location = new System.Drawing.Point(421, 704);
            this.btnForceDownloadTranslations.Name = "btnForceDownloadTranslations";
            this.btnForceDownloadTranslations.Size = new System.Drawing.Size(142, 23);
            this.btnForceDownloadTranslations.TabIndex = 62;
            this.btnForceDownloadTranslations.Text = "Download translations";
            this.btnForceDownloadTranslations.UseVisualStyleBackColor = true;
            this.btnForceDownloadTranslations.Click += new System.EventHandler(this.OnForceDownloadTranslationsClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(233)))));
            this.ClientSize = new System.Drawing.Size(884, 570);
            this.Controls.Add(this.btnForceDownloadTranslations);
            this.Controls.Add(this.labelDatabaseVersion);
            this.Controls.Add(this.lblVersionCopyright);
            this.Controls.Add(this.lblHeaderTitle);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkHelpComPage);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbManuelComPorts);
            this.Controls.Add(this.btnShowErrorLog);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.linkInstallDriver);
            this.Controls.Add(this.linkHelpPage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.btnTestWaveFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.linkCustomerSupport);
            this.Controls.Add(this.UpdateButton);
            this.Controls.Add(this.btnAutoSelectComPort);
            this.Controls.Add(this.txtCom);
            this.Controls.Add(this.plBottom);
            this.Controls.Add(this.plRightside);
            this.Controls.Add(this.webBrowser1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(902, 926);
            this.MinimumSize = new System.Drawing.Size(902, 608);
            this.Name = "MainForm";
            this.Text = "FENTALIX OPPDATERINGSPROGRAM v2.2";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.plRightside.ResumeLayout(false);
            this.plRightside.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDiscreteSoundIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOriginalSoundIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtCom;
        private System.Windows.Forms.Button btnAutoSelectComPort;
        private System.Windows.Forms.Button btnReadDatabaseVersion;
        private System.Windows.Forms.Button UpdateButton;
        private System.Windows.Forms.TextBox txtSerialNumber;
        private System.Windows.Forms.TextBox txtMap;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtDllVersion;
        private System.Windows.Forms.LinkLabel linkCustomerSupport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnTestWaveFile;
        private System.Windows.Forms.TextBox tbMessage;
        private System.Windows.Forms.LinkLabel linkHelpPage;
        private System.Windows.Forms.LinkLabel linkInstallDriver;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtModule;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtFirmwareVersion;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDatabaseVersion;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelDatabaseVersion;
        private System.Windows.Forms.Button btnShowErrorLog;
        private System.Windows.Forms.ComboBox cbManuelComPorts;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel linkHelpComPage;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel plRightside;
        private System.Windows.Forms.Panel plBottom;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblHeaderTitle;
        private System.Windows.Forms.PictureBox pbOriginalSoundIcon;
        private System.Windows.Forms.Button btUpdateOriginalPackage;
        private System.Windows.Forms.Label lblUpdateSound;
        private System.Windows.Forms.Button btUpdateDiscretePackage;
        private System.Windows.Forms.PictureBox pbDiscreteSoundIcon;
        private System.Windows.Forms.Label lblVersionCopyright;
        private System.Windows.Forms.Button btnWebpage;
        private System.Windows.Forms.Button btnSupport;
        private System.Windows.Forms.Button btnContact;
        private System.Windows.Forms.Button btnReadFromGPS;
        private System.Windows.Forms.TextBox firmware;
        private System.Windows.Forms.TextBox databaseVersion;
        private System.Windows.Forms.TextBox module;
        private System.Windows.Forms.TextBox dll;
        private System.Windows.Forms.Button btnForceDownloadTranslations;
        private System.Windows.Forms.Button btWin10ChangeSound;
    }
}
