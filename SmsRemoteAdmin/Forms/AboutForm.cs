using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmsRemoteAdmin.Forms
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class AboutForm : SmsRemoteAdminEngine.Forms.FormsBase
    {

        #region Variables

        private MainMenu mainMenu1;
        private MenuItem miClose;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader1;
        private Label lName;
        private Label lVersion;

        #endregion

        #region Constructor

        public AboutForm()
        {
            InitializeComponent();
            // The version is read from this assembly's metadata, so the label follows the build
            // without editing designer text.
            lVersion.Text = "Version " + typeof(AboutForm).Assembly.GetName().Version.ToString();
        }

        #endregion

        #region Event actions

        private void miClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form and lets ShowDialog in ShowForm return.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Public methods

        public static void ShowForm()
        {
            AboutForm _form = new AboutForm();
            _form.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            _form.Dispose();
        }

        #endregion

        #region Designer code

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miClose = new System.Windows.Forms.MenuItem();
            this.sectionHeader1 = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.lName = new System.Windows.Forms.Label();
            this.lVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miClose);
            // 
            // miClose
            // 
            this.miClose.Text = "Close";
            this.miClose.Click += new System.EventHandler(this.miClose_Click);
            // 
            // sectionHeader1
            // 
            this.sectionHeader1.Caption = "About";
            this.sectionHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeader1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeader1.Name = "sectionHeader1";
            this.sectionHeader1.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader1.TabIndex = 0;
            // 
            // lName
            // 
            this.lName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lName.Location = new System.Drawing.Point(3, 40);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(234, 24);
            this.lName.Text = "SMSRemoteAdmin";
            this.lName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lVersion
            // 
            this.lVersion.Location = new System.Drawing.Point(3, 70);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new System.Drawing.Size(234, 20);
            this.lVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.sectionHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "AboutForm";
            this.Text = "About";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
