namespace basiccommands.ConfigForms
{
    partial class GetGpsPositionConfigForm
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

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miOK = new System.Windows.Forms.MenuItem();
            this.miCancel = new System.Windows.Forms.MenuItem();
            this.cbComPorts = new System.Windows.Forms.ComboBox();
            this.bToogleGps = new SmsRemoteAdminEngine.Controls.myButton();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.bAutoFind = new SmsRemoteAdminEngine.Controls.myButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.sattelitesPanel1 = new basiccommands.Controls.SattelitesPanel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.shLongitude = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.shLatitude = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.sectionHeader2 = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.sectionHeader1 = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.shFixed = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miOK);
            this.mainMenu1.MenuItems.Add(this.miCancel);
            // 
            // miOK
            // 
            this.miOK.Text = "OK";
            this.miOK.Click += new System.EventHandler(this.miOK_Click);
            // 
            // miCancel
            // 
            this.miCancel.Text = "CANCEL";
            this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
            // 
            // cbComPorts
            // 
            this.cbComPorts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbComPorts.Location = new System.Drawing.Point(3, 26);
            this.cbComPorts.Name = "cbComPorts";
            this.cbComPorts.Size = new System.Drawing.Size(116, 22);
            this.cbComPorts.TabIndex = 1;
            // 
            // bToogleGps
            // 
            this.bToogleGps.BackColor = System.Drawing.Color.Teal;
            this.bToogleGps.Caption = "Open GPS";
            this.bToogleGps.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bToogleGps.ForeColor = System.Drawing.Color.White;
            this.bToogleGps.Location = new System.Drawing.Point(3, 108);
            this.bToogleGps.Name = "bToogleGps";
            this.bToogleGps.Size = new System.Drawing.Size(234, 20);
            this.bToogleGps.TabIndex = 2;
            this.bToogleGps.Click += new System.EventHandler(this.bToogleGps_Click);
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBaudRate.Items.Add("4800");
            this.cbBaudRate.Items.Add("9600");
            this.cbBaudRate.Items.Add("14400");
            this.cbBaudRate.Items.Add("19200");
            this.cbBaudRate.Items.Add("38400");
            this.cbBaudRate.Items.Add("56000");
            this.cbBaudRate.Items.Add("57600");
            this.cbBaudRate.Items.Add("115200");
            this.cbBaudRate.Location = new System.Drawing.Point(3, 80);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(234, 22);
            this.cbBaudRate.TabIndex = 6;
            // 
            // bAutoFind
            // 
            this.bAutoFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bAutoFind.BackColor = System.Drawing.Color.Teal;
            this.bAutoFind.Caption = "Auto search";
            this.bAutoFind.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bAutoFind.ForeColor = System.Drawing.Color.White;
            this.bAutoFind.Location = new System.Drawing.Point(125, 26);
            this.bAutoFind.Name = "bAutoFind";
            this.bAutoFind.Size = new System.Drawing.Size(112, 22);
            this.bAutoFind.TabIndex = 8;
            this.bAutoFind.Click += new System.EventHandler(this.bAutoFind_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 160);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 108);
            this.tabControl1.TabIndex = 10;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.sattelitesPanel1);
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(240, 85);
            this.tabPage3.Text = "Sattelites";
            // 
            // sattelitesPanel1
            // 
            this.sattelitesPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.sattelitesPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sattelitesPanel1.Location = new System.Drawing.Point(0, 0);
            this.sattelitesPanel1.Name = "sattelitesPanel1";
            this.sattelitesPanel1.Size = new System.Drawing.Size(240, 85);
            this.sattelitesPanel1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.shLongitude);
            this.tabPage2.Controls.Add(this.shLatitude);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 82);
            this.tabPage2.Text = "Position";
            // 
            // shLongitude
            // 
            this.shLongitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.shLongitude.BackColor = System.Drawing.SystemColors.Window;
            this.shLongitude.Caption = "Longitude : N/A";
            this.shLongitude.ForeColor = System.Drawing.Color.Red;
            this.shLongitude.HelpText = "";
            this.shLongitude.Location = new System.Drawing.Point(0, 26);
            this.shLongitude.Name = "shLongitude";
            this.shLongitude.Size = new System.Drawing.Size(232, 20);
            this.shLongitude.TabIndex = 10;
            // 
            // shLatitude
            // 
            this.shLatitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.shLatitude.BackColor = System.Drawing.SystemColors.Window;
            this.shLatitude.Caption = "Latitude : N/A";
            this.shLatitude.ForeColor = System.Drawing.Color.Red;
            this.shLatitude.HelpText = "";
            this.shLatitude.Location = new System.Drawing.Point(0, 0);
            this.shLatitude.Name = "shLatitude";
            this.shLatitude.Size = new System.Drawing.Size(232, 20);
            this.shLatitude.TabIndex = 9;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tbLog);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 82);
            this.tabPage1.Text = "NMEA";
            // 
            // tbLog
            // 
            this.tbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLog.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.tbLog.Location = new System.Drawing.Point(0, 0);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.Size = new System.Drawing.Size(232, 82);
            this.tbLog.TabIndex = 0;
            // 
            // sectionHeader2
            // 
            this.sectionHeader2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sectionHeader2.BackColor = System.Drawing.Color.Teal;
            this.sectionHeader2.Caption = "Read speed";
            this.sectionHeader2.ForeColor = System.Drawing.Color.White;
            this.sectionHeader2.HelpText = "";
            this.sectionHeader2.Location = new System.Drawing.Point(0, 54);
            this.sectionHeader2.Name = "sectionHeader2";
            this.sectionHeader2.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader2.TabIndex = 7;
            // 
            // sectionHeader1
            // 
            this.sectionHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sectionHeader1.BackColor = System.Drawing.Color.Teal;
            this.sectionHeader1.Caption = "GPS port";
            this.sectionHeader1.ForeColor = System.Drawing.Color.White;
            this.sectionHeader1.HelpText = "";
            this.sectionHeader1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeader1.Name = "sectionHeader1";
            this.sectionHeader1.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader1.TabIndex = 0;
            // 
            // shFixed
            // 
            this.shFixed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.shFixed.BackColor = System.Drawing.SystemColors.Window;
            this.shFixed.Caption = "No fixed";
            this.shFixed.ForeColor = System.Drawing.Color.Red;
            this.shFixed.HelpText = "";
            this.shFixed.Location = new System.Drawing.Point(0, 134);
            this.shFixed.Name = "shFixed";
            this.shFixed.Size = new System.Drawing.Size(240, 20);
            this.shFixed.TabIndex = 8;
            // 
            // GetGpsPositionConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.bAutoFind);
            this.Controls.Add(this.shFixed);
            this.Controls.Add(this.sectionHeader2);
            this.Controls.Add(this.cbBaudRate);
            this.Controls.Add(this.bToogleGps);
            this.Controls.Add(this.cbComPorts);
            this.Controls.Add(this.sectionHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "GetGpsPositionConfigForm";
            this.Text = "GPS Configuration";
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem miOK;
        private System.Windows.Forms.MenuItem miCancel;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader1;
        private System.Windows.Forms.ComboBox cbComPorts;
        private SmsRemoteAdminEngine.Controls.myButton bToogleGps;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader2;
        private SmsRemoteAdminEngine.Controls.myButton bAutoFind;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox tbLog;
        private System.Windows.Forms.TabPage tabPage3;
        private basiccommands.Controls.SattelitesPanel sattelitesPanel1;
        private SmsRemoteAdminEngine.Controls.SectionHeader shLongitude;
        private SmsRemoteAdminEngine.Controls.SectionHeader shLatitude;
        private SmsRemoteAdminEngine.Controls.SectionHeader shFixed;
    }
}
