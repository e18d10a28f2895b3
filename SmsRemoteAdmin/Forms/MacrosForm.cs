using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SmsRemoteAdminEngine;
using SmsRemoteAdminEngine.Core.SmsFlow;

namespace SmsRemoteAdmin.Forms
{
    /// <summary>
    /// Edits the macros, each a name and the command names it runs in order; OK saves, Cancel
    /// keeps the old macros.
    /// </summary>
    public class MacrosForm : SmsRemoteAdminEngine.Forms.FormsBase
    {

        #region Variables

        private MainMenu mainMenu1;
        private MenuItem miOK;
        private MenuItem miCancel;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader1;
        private ListBox lbMacros;
        private Label lName;
        private SmsRemoteAdminEngine.Controls.myTextBox tbName;
        private Label lCommands;
        private SmsRemoteAdminEngine.Controls.myTextBox tbCommands;
        private SmsRemoteAdminEngine.Controls.myButton bAdd;
        private SmsRemoteAdminEngine.Controls.myButton bRemove;

        #endregion

        #region Constructor

        public MacrosForm()
        {
            InitializeComponent();
            // The list box holds the Macro objects themselves; Add and Remove change only the list
            // box, so Cancel leaves Settings.Macros unchanged.
            foreach (Macro _macro in Engine.AppSettingsManager.Settings.Macros)
            {
                lbMacros.Items.Add(_macro);
            }
        }

        #endregion

        #region Event actions

        /// <summary>
        /// The command names are separated by commas or spaces.
        /// </summary>
        private void bAdd_Click(object sender, EventArgs e)
        {
            Macro _macro = new Macro();
            // Surrounding spaces are trimmed; a blank name is refused before any command text is
            // read.
            _macro.Name = tbName.Text.Trim();
            if (_macro.Name == "")
            {
                Engine.MessageBoxes.ShowError("Please enter a macro name.");
                return;
            }
            // RemoveEmptyEntries drops the gaps left by repeated separators: "reboot, status
            // ping" gives reboot, status, ping. An empty field gives a macro with no commands.
            _macro.Commands.AddRange(tbCommands.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries));
            // A macro with the same name as an existing one is added as a separate entry.
            lbMacros.Items.Add(_macro);
            tbName.Text = "";
            tbCommands.Text = "";
        }

        private void bRemove_Click(object sender, EventArgs e)
        {
            if (lbMacros.SelectedIndex >= 0)
            {
                lbMacros.Items.RemoveAt(lbMacros.SelectedIndex);
            }
        }

        private void miOK_Click(object sender, EventArgs e)
        {
            // OK saves the macros in the list box's order, replacing the saved list in full; an
            // empty box saves no macros.
            List<Macro> _macros = new List<Macro>();
            foreach (Macro _macro in lbMacros.Items)
            {
                _macros.Add(_macro);
            }
            Engine.AppSettingsManager.Settings.Macros = _macros;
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
            MacrosForm _form = new MacrosForm();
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
            this.lbMacros = new System.Windows.Forms.ListBox();
            this.lName = new System.Windows.Forms.Label();
            this.tbName = new SmsRemoteAdminEngine.Controls.myTextBox();
            this.lCommands = new System.Windows.Forms.Label();
            this.tbCommands = new SmsRemoteAdminEngine.Controls.myTextBox();
            this.bAdd = new SmsRemoteAdminEngine.Controls.myButton();
            this.bRemove = new SmsRemoteAdminEngine.Controls.myButton();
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
            this.sectionHeader1.Caption = "Macros";
            this.sectionHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeader1.HelpText = "An SMS naming a macro runs its commands in order.";
            this.sectionHeader1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeader1.Name = "sectionHeader1";
            this.sectionHeader1.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader1.TabIndex = 0;
            // 
            // lbMacros
            // 
            this.lbMacros.Location = new System.Drawing.Point(3, 26);
            this.lbMacros.Name = "lbMacros";
            this.lbMacros.Size = new System.Drawing.Size(234, 108);
            this.lbMacros.TabIndex = 1;
            // 
            // lName
            // 
            this.lName.Location = new System.Drawing.Point(3, 140);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(234, 16);
            this.lName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(3, 158);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(234, 21);
            this.tbName.TabIndex = 2;
            // 
            // lCommands
            // 
            this.lCommands.Location = new System.Drawing.Point(3, 184);
            this.lCommands.Name = "lCommands";
            this.lCommands.Size = new System.Drawing.Size(234, 16);
            this.lCommands.Text = "Commands (in order)";
            // 
            // tbCommands
            // 
            this.tbCommands.Location = new System.Drawing.Point(3, 202);
            this.tbCommands.Name = "tbCommands";
            this.tbCommands.Size = new System.Drawing.Size(234, 21);
            this.tbCommands.TabIndex = 3;
            // 
            // bAdd
            // 
            this.bAdd.Caption = "Add";
            this.bAdd.Location = new System.Drawing.Point(3, 235);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(114, 24);
            this.bAdd.TabIndex = 4;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bRemove
            // 
            this.bRemove.Caption = "Remove";
            this.bRemove.Location = new System.Drawing.Point(123, 235);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(114, 24);
            this.bRemove.TabIndex = 5;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // MacrosForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.bRemove);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.tbCommands);
            this.Controls.Add(this.lCommands);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.lbMacros);
            this.Controls.Add(this.sectionHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "MacrosForm";
            this.Text = "Macros";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
