/*
 * A modal dialog that lists the registered plug-ins and lets the user open the settings of an
 * extension that reports itself configurable. Selecting an entry fills the read-only description
 * box and sets whether Configure is enabled; clearing the selection empties both. The Configure
 * click repeats the selection and Configurable checks before calling the extension's Configure.
 * Close sets DialogResult to end the dialog, and ShowForm creates, shows and disposes of the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SmsRemoteAdminEngine.Core.Plugins;
using SmsRemoteAdminEngine.Controls;

namespace SmsRemoteAdmin.Forms
{
    /// <summary>
    /// Lists the registered plug-ins, shows the selected one's description, and enables Configure
    /// only for extensions that report themselves configurable.
    /// </summary>
    public class ExtensionsForm : SmsRemoteAdminEngine.Forms.FormsBase
    {
    
        #region Variables
    
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem miClose;
        private SmsRemoteAdminEngine.Controls.Lists.ListExtensions listExtensions1;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader1;
        private SmsRemoteAdminEngine.Controls.myButton bConfigure;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader2;
        private SmsRemoteAdminEngine.Controls.myTextBox tbDescription;

        #endregion
    
        #region Constructor

        /// <summary>
        /// Configure starts disabled here, so it stays off until an item whose extension is
        /// configurable is selected.
        /// </summary>
        public ExtensionsForm()
        {
            InitializeComponent();
        }

        #endregion
        
        #region Event actions

        /// <summary>
        /// Setting DialogResult closes the modal dialog that ShowForm opened.
        /// </summary>
        private void miClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// With no selection, the description is cleared and Configure is disabled, so the button
        /// never points at a stale extension.
        /// </summary>
        private void listExtensions1_SelectedIndexChange(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, which sends the handler to the
            // clearing branch.
            SmsRemoteAdminPlugin _plugin = listExtensions1.SelectedItem;

            if (_plugin != null)
            {
                // The description and Configurable flag are read from the extension on each
                // selection change, not cached.
                ISmsRemoteAdminExtension _extension = _plugin.Extension;

                tbDescription.Text = _extension.ExtensionDescription;
                bConfigure.Enabled = _extension.Configurable;
            }
            else
            {
                tbDescription.Text = string.Empty;
                bConfigure.Enabled = false;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Modal: blocks the caller until the form is closed, then disposes of it.
        /// </summary>
        public static void ShowForm()
        {
            // A new form is built on every call, so the list and button state start fresh each
            // time.
            ExtensionsForm _form = new ExtensionsForm();
            _form.ShowDialog();
            _form.Dispose();
        }
    
        #endregion

        #region Designer code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose; the base class runs in
            // both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Handles a Configure click, which reaches here only while the button is enabled.
        /// </summary>
        private void bConfigure_Click(object sender, EventArgs e)
        {
            // Selection and Configurable are checked again here, so Configure is only ever called
            // on a selected, configurable extension.
            if (listExtensions1.SelectedItem != null)
            {
                SmsRemoteAdminPlugin _plugin = listExtensions1.SelectedItem;
                if (_plugin.Extension.Configurable)
                {
                    // Runs the extension's own configuration; this form does not refresh the
                    // description afterwards.
                    _plugin.Extension.Configure();
                }
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miClose = new System.Windows.Forms.MenuItem();
            this.listExtensions1 = new SmsRemoteAdminEngine.Controls.Lists.ListExtensions();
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
            // listExtensions1
            // 
            this.listExtensions1.Location = new System.Drawing.Point(3, 26);
            this.listExtensions1.Name = "listExtensions1";
            this.listExtensions1.Size = new System.Drawing.Size(234, 120);
            this.listExtensions1.TabIndex = 0;
            this.listExtensions1.SelectedIndexChange += new System.EventHandler(this.listExtensions1_SelectedIndexChange);
            // 
            // sectionHeader1
            // 
            this.sectionHeader1.Caption = "Registered extensions";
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
            this.sectionHeader2.Caption = "Extension descritpion";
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
            // ExtensionsForm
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
            this.Controls.Add(this.listExtensions1);
            this.Menu = this.mainMenu1;
            this.Name = "ExtensionsForm";
            this.Text = "Extensions";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
