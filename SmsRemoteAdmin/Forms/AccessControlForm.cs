using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SmsRemoteAdminEngine;

namespace SmsRemoteAdmin.Forms
{
    /// <summary>
    /// Edits the phone numbers that may run commands; OK saves, Cancel keeps the old list.
    /// </summary>
    public class AccessControlForm : SmsRemoteAdminEngine.Forms.FormsBase
    {

        #region Variables

        private MainMenu mainMenu1;
        private MenuItem miOK;
        private MenuItem miCancel;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader1;
        private ListBox lbNumbers;
        private SmsRemoteAdminEngine.Controls.myTextBox tbNumber;
        private SmsRemoteAdminEngine.Controls.myButton bAdd;
        private SmsRemoteAdminEngine.Controls.myButton bRemove;

        #endregion

        #region Constructor

        public AccessControlForm()
        {
            InitializeComponent();
            // The list box starts as a copy of the saved numbers; nothing is written back until
            // OK, so Cancel discards every edit.
            foreach (string _number in Engine.AppSettingsManager.Settings.AllowedNumbers)
            {
                lbNumbers.Items.Add(_number);
            }
        }

        #endregion

        #region Event actions

        private void bAdd_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are trimmed, so " 0123 " and "0123" are one entry; a blank or
            // all-space entry is refused.
            string _number = tbNumber.Text.Trim();
            if (_number == "")
            {
                Engine.MessageBoxes.ShowError("Please enter a phone number.");
                return;
            }
            // Duplicates are matched as exact strings and dropped silently, but the text box is
            // still cleared. "+440123" and "00440123" are both kept.
            if (!lbNumbers.Items.Contains(_number))
            {
                lbNumbers.Items.Add(_number);
            }
            tbNumber.Text = "";
        }

        private void bRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and Remove then does nothing.
            if (lbNumbers.SelectedIndex >= 0)
            {
                lbNumbers.Items.RemoveAt(lbNumbers.SelectedIndex);
            }
        }

        private void miOK_Click(object sender, EventArgs e)
        {
            // OK replaces the whole saved list with the box contents in their shown order, then
            // writes the file; an empty box saves an empty list.
            List<string> _numbers = new List<string>();
            foreach (string _number in lbNumbers.Items)
            {
                _numbers.Add(_number);
            }
            Engine.AppSettingsManager.Settings.AllowedNumbers = _numbers;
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
            AccessControlForm _form = new AccessControlForm();
            _form.ShowDialog();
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
            this.lbNumbers = new System.Windows.Forms.ListBox();
            this.tbNumber = new SmsRemoteAdminEngine.Controls.myTextBox();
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
            this.sectionHeader1.Caption = "Allowed phone numbers";
            this.sectionHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeader1.HelpText = "Only an SMS from a number on this list runs commands.";
            this.sectionHeader1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeader1.Name = "sectionHeader1";
            this.sectionHeader1.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader1.TabIndex = 0;
            // 
            // lbNumbers
            // 
            this.lbNumbers.Location = new System.Drawing.Point(3, 26);
            this.lbNumbers.Name = "lbNumbers";
            this.lbNumbers.Size = new System.Drawing.Size(234, 160);
            this.lbNumbers.TabIndex = 1;
            // 
            // tbNumber
            // 
            this.tbNumber.Location = new System.Drawing.Point(3, 192);
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.Size = new System.Drawing.Size(234, 21);
            this.tbNumber.TabIndex = 2;
            // 
            // bAdd
            // 
            this.bAdd.Caption = "Add";
            this.bAdd.Location = new System.Drawing.Point(3, 219);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(114, 24);
            this.bAdd.TabIndex = 3;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bRemove
            // 
            this.bRemove.Caption = "Remove";
            this.bRemove.Location = new System.Drawing.Point(123, 219);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(114, 24);
            this.bRemove.TabIndex = 4;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // AccessControlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.bRemove);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.tbNumber);
            this.Controls.Add(this.lbNumbers);
            this.Controls.Add(this.sectionHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "AccessControlForm";
            this.Text = "Access control";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
