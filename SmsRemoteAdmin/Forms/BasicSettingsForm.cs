using System;
using System.Drawing;
using System.Windows.Forms;

using SmsRemoteAdminEngine;

namespace SmsRemoteAdmin.Forms
{
    /// <summary>
    /// Edits whether command results are sent back by SMS; OK saves, Cancel keeps the old value.
    /// </summary>
    public class BasicSettingsForm : SmsRemoteAdminEngine.Forms.FormsBase
    {

        #region Variables

        private MainMenu mainMenu1;
        private MenuItem miOK;
        private MenuItem miCancel;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader1;
        private CheckBox cbConfirmCommands;

        #endregion

        #region Constructor

        public BasicSettingsForm()
        {
            InitializeComponent();
            // The check box only shows the saved value; it is copied back in OK alone, so Cancel
            // leaves Settings unchanged.
            cbConfirmCommands.Checked = Engine.AppSettingsManager.Settings.ConfirmCommands;
        }

        #endregion

        #region Event actions

        private void miOK_Click(object sender, EventArgs e)
        {
            Engine.AppSettingsManager.Settings.ConfirmCommands = cbConfirmCommands.Checked;
            // SaveSettings writes the whole settings object, so any other in-memory changes are
            // written with this one.
            Engine.AppSettingsManager.SaveSettings();
            DialogResult = DialogResult.OK;
        }

        private void miCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Public methods

        public static void ShowForm()
        {
            BasicSettingsForm _form = new BasicSettingsForm();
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
            this.miOK = new System.Windows.Forms.MenuItem();
            this.miCancel = new System.Windows.Forms.MenuItem();
            this.sectionHeader1 = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.cbConfirmCommands = new System.Windows.Forms.CheckBox();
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
            this.miCancel.Text = "Cancel";
            this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
            // 
            // sectionHeader1
            // 
            this.sectionHeader1.Caption = "Basic settings";
            this.sectionHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeader1.HelpText = "Confirmation sends each command's result back to its sender by SMS.";
            this.sectionHeader1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeader1.Name = "sectionHeader1";
            this.sectionHeader1.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader1.TabIndex = 0;
            // 
            // cbConfirmCommands
            // 
            this.cbConfirmCommands.Location = new System.Drawing.Point(3, 30);
            this.cbConfirmCommands.Name = "cbConfirmCommands";
            this.cbConfirmCommands.Size = new System.Drawing.Size(234, 20);
            this.cbConfirmCommands.TabIndex = 1;
            this.cbConfirmCommands.Text = "Confirm commands by SMS";
            // 
            // BasicSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.cbConfirmCommands);
            this.Controls.Add(this.sectionHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "BasicSettingsForm";
            this.Text = "Basic settings";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
