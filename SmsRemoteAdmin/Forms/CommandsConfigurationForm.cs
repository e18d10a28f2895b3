using System;
using System.Drawing;
using System.Windows.Forms;

using SmsRemoteAdminEngine;
using SmsRemoteAdminEngine.Core.Plugins;

namespace SmsRemoteAdmin.Forms
{
    /// <summary>
    /// Lists the loaded commands, shows the selected one's description, and enables Configure
    /// only for commands that report themselves configurable.
    /// </summary>
    public class CommandsConfigurationForm : SmsRemoteAdminEngine.Forms.FormsBase
    {

        #region Variables

        private MainMenu mainMenu1;
        private MenuItem miClose;
        private ListBox lbCommands;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader1;
        private SmsRemoteAdminEngine.Controls.myButton bConfigure;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader2;
        private SmsRemoteAdminEngine.Controls.myTextBox tbDescription;

        #endregion

        #region Constructor

        public CommandsConfigurationForm()
        {
            InitializeComponent();
            // Only plug-ins with a Command are listed; the handlers below dereference Command on
            // every item without checking it for null.
            foreach (SmsRemoteAdminPlugin _plugin in Engine.PluginsCollector.Plugins)
            {
                if (_plugin.Command != null)
                {
                    // The plug-in object itself is the item, so the list shows its ToString and
                    // selection hands back the plug-in.
                    lbCommands.Items.Add(_plugin);
                }
            }
        }

        #endregion

        #region Event actions

        private void miClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void lbCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection is cleared; the else branch then empties the
            // description and disables Configure.
            SmsRemoteAdminPlugin _plugin = lbCommands.SelectedItem as SmsRemoteAdminPlugin;

            if (_plugin != null)
            {
                tbDescription.Text = _plugin.Command.CommandDescription;
                bConfigure.Enabled = _plugin.Command.Configurable;
            }
            else
            {
                tbDescription.Text = string.Empty;
                bConfigure.Enabled = false;
            }
        }

        private void bConfigure_Click(object sender, EventArgs e)
        {
            SmsRemoteAdminPlugin _plugin = lbCommands.SelectedItem as SmsRemoteAdminPlugin;
            // Configurable is checked again at click time rather than trusting the button's
            // enabled state.
            if (_plugin != null && _plugin.Command.Configurable)
            {
                // The form stays open after Configure, so several commands can be configured in
                // one visit.
                _plugin.Command.Configure();
            }
        }

        #endregion

        #region Public methods

        public static void ShowForm()
        {
            CommandsConfigurationForm _form = new CommandsConfigurationForm();
            _form.ShowDialog();
            _form.Dispose();
        }

        #endregion

        #region Designer code

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miClose = new System.Windows.Forms.MenuItem();
            this.lbCommands = new System.Windows.Forms.ListBox();
            this.sectionHeader1 = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.bConfigure = new SmsRemoteAdminEngine.Controls.myButton();
            this.sectionHeader2 = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.tbDescription = new SmsRemoteAdminEngine.Controls.myTextBox();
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
            // lbCommands
            // 
            this.lbCommands.Location = new System.Drawing.Point(3, 26);
            this.lbCommands.Name = "lbCommands";
            this.lbCommands.Size = new System.Drawing.Size(234, 120);
            this.lbCommands.TabIndex = 0;
            this.lbCommands.SelectedIndexChanged += new System.EventHandler(this.lbCommands_SelectedIndexChanged);
            // 
            // sectionHeader1
            // 
            this.sectionHeader1.Caption = "Registered commands";
            this.sectionHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeader1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeader1.Name = "sectionHeader1";
            this.sectionHeader1.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader1.TabIndex = 1;
            // 
            // bConfigure
            // 
            this.bConfigure.Caption = "Configure";
            this.bConfigure.Enabled = false;
            this.bConfigure.Location = new System.Drawing.Point(3, 152);
            this.bConfigure.Name = "bConfigure";
            this.bConfigure.Size = new System.Drawing.Size(234, 20);
            this.bConfigure.TabIndex = 3;
            this.bConfigure.Click += new System.EventHandler(this.bConfigure_Click);
            // 
            // sectionHeader2
            // 
            this.sectionHeader2.Caption = "Command description";
            this.sectionHeader2.Location = new System.Drawing.Point(0, 178);
            this.sectionHeader2.Name = "sectionHeader2";
            this.sectionHeader2.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader2.TabIndex = 4;
            // 
            // tbDescription
            // 
            this.tbDescription.CausesValidation = false;
            this.tbDescription.Location = new System.Drawing.Point(3, 204);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ReadOnly = true;
            this.tbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDescription.Size = new System.Drawing.Size(234, 61);
            this.tbDescription.TabIndex = 5;
            // 
            // CommandsConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.sectionHeader2);
            this.Controls.Add(this.bConfigure);
            this.Controls.Add(this.sectionHeader1);
            this.Controls.Add(this.lbCommands);
            this.Menu = this.mainMenu1;
            this.Name = "CommandsConfigurationForm";
            this.Text = "Commands";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
