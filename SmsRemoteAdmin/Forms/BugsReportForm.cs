/*
 * A modal dialog that takes a free-text bug description and sends it as an e-mail through a Pocket
 * Outlook account. ShowForm creates the form, shows it modally and disposes of it. Send checks the
 * text, then checks that an e-mail account exists, then picks an account and sends; only a send
 * that returns without throwing sets DialogResult and closes the dialog. Cancel closes it without
 * sending. Each Send click opens its own OutlookSession, and each of the handler's three outcomes
 * disposes of it before returning.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;


namespace SmsRemoteAdmin.Forms
{
    /// <summary>
    /// Derives from Form directly rather than FormsBase. Sends the typed description by e-mail
    /// through a Pocket Outlook account.
    /// </summary>
    public class BugsReportForm : System.Windows.Forms.Form
    {
    
        #region Variables
    
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem miSend;
        private System.Windows.Forms.MenuItem miCancel;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader1;
        private System.Windows.Forms.TextBox tbBody;
        private System.Windows.Forms.Label label1;
    
        #endregion
    
        #region Constructor

        /// <summary>
        /// Only builds the controls; no other state is prepared, so the form can be shown straight
        /// away.
        /// </summary>
        public BugsReportForm()
        {
            InitializeComponent();
        }

        #endregion
        
        #region Public methods
        
        /// <summary>
        /// ShowDialog blocks until DialogResult is set by Send or Cancel, or the form is closed.
        /// Each call builds a fresh form, so typed text is not kept from one report to the next.
        /// </summary>
        public static void ShowForm()
        {
            BugsReportForm _form = new BugsReportForm();
            _form.ShowDialog();
            _form.Dispose();
        }
    
        #endregion
        
        #region Event actions

        private void miCancel_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult on a modal form ends ShowDialog; nothing is sent.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checks run in order: empty text, then no e-mail account, then sending. Only a successful
        /// send closes the form.
        /// </summary>
        private void miSend_Click(object sender, EventArgs e)
        {
            // Created before the text check, so it exists on every branch below and each branch
            // must dispose of it.
            OutlookSession session = new OutlookSession();

            // Only an exactly empty box is rejected; text made only of spaces is still sent.
            if (tbBody.Text != "")
            {
                // With no configured account nothing can be sent; the user is told to check
                // settings and the form stays open with its text.
                if (session.EmailAccounts.Count > 0)
                {
                    try
                    {
                        EmailMessage message = new EmailMessage();

                        message.BodyText = tbBody.Text;
                        message.Subject = "SmsRemoteAdmin Bug Report";
                        message.To.Add(new Recipient("Author", "bugs@reports.example"));

                        // The first account is the default. If it is named "ActiveSync" and a
                        // second exists, the second is used.
                        EmailAccount account = session.EmailAccounts[0];

                        // Example: accounts [ActiveSync, Work] send through Work; [ActiveSync]
                        // alone sends through ActiveSync because there is no second account.
                        if (session.EmailAccounts.Count > 1)
                            if (session.EmailAccounts[0].Name == "ActiveSync")
                                account = session.EmailAccounts[1];

                        // Any exception while building or sending is caught below. The form stays
                        // open so the user can retry.
                        message.Send(account);
                        SmsRemoteAdminEngine.Engine.MessageBoxes.ShowInformation("Report sending success. Thank you ;)");
                        
                        // Reached only after Send returns, so a failed send leaves the dialog
                        // open.
                        DialogResult = DialogResult.OK;
                    }
                    catch
                    {
                        // The catch takes every exception and shows no detail; the text box keeps
                        // its content so the user can try again.
                        SmsRemoteAdminEngine.Engine.MessageBoxes.ShowError("Can`t send report. Please check your internet and e-mail settings.");
                    }
                }
                else
                {
                    SmsRemoteAdminEngine.Engine.MessageBoxes.ShowInformation("Please check your e-mail settings.");
                    // Needed here because the return skips the Dispose at the end of the handler.
                    session.Dispose();
                    return;
                }
            }
            else
            {
                SmsRemoteAdminEngine.Engine.MessageBoxes.ShowInformation("Please enter bug description.");
            }
            // Reached from the empty-text branch and after the try/catch finishes.
            session.Dispose();
        }

        #endregion

        #region Designer code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when Dispose is called from code; the base
            // class runs in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miSend = new System.Windows.Forms.MenuItem();
            this.miCancel = new System.Windows.Forms.MenuItem();
            this.sectionHeader1 = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.tbBody = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miSend);
            this.mainMenu1.MenuItems.Add(this.miCancel);
            // 
            // miSend
            // 
            this.miSend.Text = "Send";
            this.miSend.Click += new System.EventHandler(this.miSend_Click);
            // 
            // miCancel
            // 
            this.miCancel.Text = "Cancel";
            this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
            // 
            // sectionHeader1
            // 
            this.sectionHeader1.Caption = "Bug description";
            this.sectionHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeader1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeader1.Name = "sectionHeader1";
            this.sectionHeader1.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader1.TabIndex = 0;
            // 
            // tbBody
            // 
            this.tbBody.Location = new System.Drawing.Point(3, 40);
            this.tbBody.Multiline = true;
            this.tbBody.Name = "tbBody";
            this.tbBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbBody.Size = new System.Drawing.Size(234, 225);
            this.tbBody.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top  | System.Windows.Forms.AnchorStyles.Left)  | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 14);
            this.label1.Text = "Before sending report check internet connection";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BugsReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbBody);
            this.Controls.Add(this.sectionHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "BugsReportForm";
            this.Text = "Bugs Report";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
