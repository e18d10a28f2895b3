/*
 * The main window shows the application log and holds the menu that opens every settings and help
 * dialog. The constructor writes the startup log lines, gives the plug-in collector this form's
 * Invoke, loads plug-ins and then settings, and subscribes to the tray icon's Click. After Load,
 * the window hides itself to the tray. The tray icon shows it again and removes itself, and the
 * Hide item hides the window again. Selecting a log entry fills the read-only detail box, the Logs
 * menu clears the list or exports it to HTML, and Exit unloads plug-ins before closing the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;
using SmsRemoteAdminEngine;
using SmsRemoteAdminEngine.Core.Logs;
using SmsRemoteAdminEngine.Controls.Lists;
using SmsRemoteAdminEngine.Core.Plugins;
using SmsRemoteAdminEngine.Forms;

namespace SmsRemoteAdmin.Forms
{
    public class MainForm : SmsRemoteAdminEngine.Forms.FormsBase
    {

        #region Variables

        /// <summary>
        /// Holds the InputPanel, which receives this container in its constructor, so disposing of
        /// the form also releases the panel.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MainMenu mainMenu1;

        private MenuItem miHide;
        private MenuItem miMenu;
        private InputPanel inputPanel1;
        private MenuItem miSettingsContainer;
        private MenuItem miHelpContainer;
        private MenuItem miAbout;
        private MenuItem miCommands;
        /// <summary>
        /// Its text "-" is drawn as a separator line between Help and Exit.
        /// </summary>
        private MenuItem menuItem4;
        private MenuItem miExit;
        private MenuItem miAccessControl;
        private MenuItem miBasicSettings;

        private MenuItem miMacros;
        private SmsRemoteAdminEngine.Controls.Lists.ListLogs llLogs;
        private SmsRemoteAdminEngine.Controls.SectionHeader sectionHeader3;
        private SmsRemoteAdminEngine.Controls.myTextBox tbLogDetail;
        private MenuItem miLogsContainer;
        private MenuItem miClearLogs;
        private MenuItem miExportLogs;
        /// <summary>
        /// Save dialog for log export; its filter offers only .html names.
        /// </summary>
        private SaveFileDialog sfdLogs;
        private MenuItem miExtensions;
        private MenuItem miBugsReport;
        #endregion


        #region Services methods

        /// <summary>
        /// Disposing of the components container releases the InputPanel created with it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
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
        /// The components container is created first because the InputPanel constructor takes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miHide = new System.Windows.Forms.MenuItem();
            this.miMenu = new System.Windows.Forms.MenuItem();
            this.miSettingsContainer = new System.Windows.Forms.MenuItem();
            this.miBasicSettings = new System.Windows.Forms.MenuItem();
            this.miAccessControl = new System.Windows.Forms.MenuItem();
            this.miCommands = new System.Windows.Forms.MenuItem();
            this.miExtensions = new System.Windows.Forms.MenuItem();
            this.miMacros = new System.Windows.Forms.MenuItem();
            this.miLogsContainer = new System.Windows.Forms.MenuItem();
            this.miClearLogs = new System.Windows.Forms.MenuItem();
            this.miExportLogs = new System.Windows.Forms.MenuItem();
            this.miHelpContainer = new System.Windows.Forms.MenuItem();
            this.miAbout = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.miExit = new System.Windows.Forms.MenuItem();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.tbLogDetail = new SmsRemoteAdminEngine.Controls.myTextBox();
            this.sectionHeader3 = new SmsRemoteAdminEngine.Controls.SectionHeader();
            this.llLogs = new SmsRemoteAdminEngine.Controls.Lists.ListLogs();
            this.sfdLogs = new System.Windows.Forms.SaveFileDialog();
            this.miBugsReport = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            //
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miHide);
            this.mainMenu1.MenuItems.Add(this.miMenu);
            // 
            // miHide
            // 
            this.miHide.Text = "Hide";
            this.miHide.Click += new System.EventHandler(this.miHide_Click);
            // 
            // miMenu
            // 
            this.miMenu.MenuItems.Add(this.miSettingsContainer);
            this.miMenu.MenuItems.Add(this.miLogsContainer);
            this.miMenu.MenuItems.Add(this.miHelpContainer);
            this.miMenu.MenuItems.Add(this.menuItem4);
            this.miMenu.MenuItems.Add(this.miExit);
            this.miMenu.Text = "Menu";
            // 
            // miSettingsContainer
            // 
            this.miSettingsContainer.MenuItems.Add(this.miBasicSettings);
            this.miSettingsContainer.MenuItems.Add(this.miAccessControl);
            this.miSettingsContainer.MenuItems.Add(this.miCommands);
            this.miSettingsContainer.MenuItems.Add(this.miExtensions);
            this.miSettingsContainer.MenuItems.Add(this.miMacros);
            this.miSettingsContainer.Text = "Settings";
            // 
            // miBasicSettings
            // 
            this.miBasicSettings.Text = "Basic settings";
            this.miBasicSettings.Click += new System.EventHandler(this.miBasicSettings_Click);
            // 
            // miAccessControl
            // 
            this.miAccessControl.Text = "Access control";
            this.miAccessControl.Click += new System.EventHandler(this.miAccessControl_Click);
            // 
            // miCommands
            // 
            this.miCommands.Text = "Commands";
            this.miCommands.Click += new System.EventHandler(this.miCommands_Click);
            // 
            // miExtensions
            // 
            this.miExtensions.Text = "Extensions";
            this.miExtensions.Click += new System.EventHandler(this.miExtensions_Click);
            // 
            // miMacros
            // 
            this.miMacros.Text = "Macros";
            this.miMacros.Click += new System.EventHandler(this.miMacros_Click);
            // 
            // miLogsContainer
            // 
            this.miLogsContainer.MenuItems.Add(this.miClearLogs);
            this.miLogsContainer.MenuItems.Add(this.miExportLogs);
            this.miLogsContainer.Text = "Logs";
            // 
            // miClearLogs
            // 
            this.miClearLogs.Text = "Clear";
            this.miClearLogs.Click += new System.EventHandler(this.miClearLogs_Click);
            // 
            // miExportLogs
            // 
            this.miExportLogs.Text = "Export";
            this.miExportLogs.Click += new System.EventHandler(this.miExportLogs_Click);
            // 
            // miHelpContainer
            // 
            this.miHelpContainer.MenuItems.Add(this.miAbout);
            this.miHelpContainer.MenuItems.Add(this.miBugsReport);
            this.miHelpContainer.Text = "Help";
            // 
            // miAbout
            // 
            this.miAbout.Text = "About";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // miExit
            // 
            this.miExit.Text = "Exit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // tbLogDetail
            // 
            this.tbLogDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLogDetail.CausesValidation = false;
            this.tbLogDetail.Location = new System.Drawing.Point(3, 183);
            this.tbLogDetail.Multiline = true;
            this.tbLogDetail.Name = "tbLogDetail";
            this.tbLogDetail.ReadOnly = true;
            this.tbLogDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLogDetail.Size = new System.Drawing.Size(234, 82);
            this.tbLogDetail.TabIndex = 12;
            // 
            // sectionHeader3
            // 
            this.sectionHeader3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sectionHeader3.BackColor = System.Drawing.Color.Teal;
            this.sectionHeader3.Caption = "Log";
            this.sectionHeader3.ForeColor = System.Drawing.Color.White;
            this.sectionHeader3.HelpText = "Tree of all application events.";
            this.sectionHeader3.Location = new System.Drawing.Point(0, 0);
            this.sectionHeader3.Name = "sectionHeader3";
            this.sectionHeader3.Size = new System.Drawing.Size(240, 20);
            this.sectionHeader3.TabIndex = 11;
            // 
            // llLogs
            // 
            this.llLogs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.llLogs.Location = new System.Drawing.Point(3, 26);
            this.llLogs.Name = "llLogs";
            this.llLogs.Size = new System.Drawing.Size(234, 151);
            this.llLogs.TabIndex = 0;
            this.llLogs.SelectedIndexChange += new System.EventHandler(this.llLogs_SelectedIndexChange);
            // 
            // sfdLogs
            // 
            this.sfdLogs.Filter = "Html files|*.html";
            // 
            // miBugsReport
            // 
            this.miBugsReport.Text = "Bugs report";
            this.miBugsReport.Click += new System.EventHandler(this.miBugsReport_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tbLogDetail);
            this.Controls.Add(this.sectionHeader3);
            this.Controls.Add(this.llLogs);
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = "SMSRemoteAdmin";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        /// <summary>
        /// Logs the boot banner, wires plug-ins to the UI thread, loads plug-ins then settings, and
        /// hooks the tray icon.
        /// </summary>
        public MainForm()
        {
            // Controls are built before any engine call, so every control exists before plug-ins
            // and settings load.
            InitializeComponent();

            Engine.LogsProvider.LogAction("Boot log");

            Engine.LogsProvider.LogAction("Loading core classes");
            // These per-class lines are fixed text written unconditionally; they do not reflect a
            // check.
            Engine.LogsProvider.LogAction("SmsCatcher.cs ...OK", LogKind.Info, LogDirection.In);
            Engine.LogsProvider.LogAction("SmsProcessor.cs ...OK", LogKind.Info, LogDirection.In);
            Engine.LogsProvider.LogAction("GrandsProcessor.cs ...OK", LogKind.Info, LogDirection.In);
            Engine.LogsProvider.LogAction("PluginsCollector.cs ...OK", LogKind.Info, LogDirection.In);
            Engine.LogsProvider.LogAction("PluginsLoader.cs ...OK", LogKind.Info, LogDirection.In);
            Engine.LogsProvider.LogAction("CommandsSmsConfirmator.cs ...OK", LogKind.Info, LogDirection.In);
            Engine.LogsProvider.LogAction("MacrosManager.cs ...OK", LogKind.Info, LogDirection.In);
            Engine.LogsProvider.LogAction("Core initialized", LogKind.Info, LogDirection.Out);

            // Gives PluginsCollector this form's Invoke, so it can run calls on the thread that
            // owns the form.
            Engine.PluginsCollector.MainThreadInvoke = new InvokeMethodDelegate(this.Invoke);

            //load plugins
            Engine.PluginsLoader.LoadPlugins();

            //load settings
            Engine.AppSettingsManager.LoadSettings();

            //init tray icon
            Engine.TrayIcon.Click += new EventHandler(_notifyIcon_Click); 

            // Logged only after plug-ins and settings load; an exception in either leaves the
            // constructor before this line.
            Engine.LogsProvider.LogAction("Application initialized", LogKind.Info, LogDirection.Out);
        }
        #region window events

        /// <summary>
        /// The tray icon is present only while the form is hidden: it is removed here before
        /// showing, and added wherever the form is hidden.
        /// </summary>
        private void _notifyIcon_Click(object sender, EventArgs e)
        {
            // The icon is removed before Show, so it is not left in the tray while the window is
            // visible.
            Engine.TrayIcon.Remove();
            this.Show();
        }

        /// <summary>
        /// Delegate type that BeginInvoke needs to post HideToTray; its signature matches that
        /// method.
        /// </summary>
        public delegate void HideToTrayDelegate();
        /// <summary>
        /// Hides the window and puts the icon in the tray; used for the initial hide at startup.
        /// </summary>
        public void HideToTray()
        {
            this.Hide();
            Engine.TrayIcon.Add(Properties.Resources.tray_icon.Handle);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Hiding directly in Load would be undone when Application.Run makes the form visible.
            // Posting the call runs it after that, so the app starts in the tray.
            this.BeginInvoke(new HideToTrayDelegate(HideToTray));
        }

        #endregion

        #region Forms.MainMenu events
        
        /// <summary>
        /// Nothing happens unless the user confirms; declining leaves the application running.
        /// </summary>
        private void miExit_Click(object sender, EventArgs e)
        {
            // Plug-ins are unloaded before Close; closing the main form ends Application.Run and
            // the process.
            if (Engine.MessageBoxes.ShowConfirmation("Do you want to close SMSRemoteAdmin ?"))
            {
                // Plug-ins are unloaded while the form and UI thread still exist.
                Engine.PluginsLoader.UnloadPlugins();
                this.Close();
            }
        }
        
        /// <summary>
        /// Same steps as HideToTray; keep both in step with _notifyIcon_Click.
        /// </summary>
        private void miHide_Click(object sender, EventArgs e)
        {
            this.Hide();
            Engine.TrayIcon.Add(Properties.Resources.tray_icon.Handle);
        }
        private void miAbout_Click(object sender, EventArgs e)
        {
            // Like the other menu handlers below, hands off to the dialog's static ShowForm.
            AboutForm.ShowForm();
        }
        
        private void miCommands_Click(object sender, EventArgs e)
        {
            CommandsConfigurationForm.ShowForm();
        }
        private void miExtensions_Click(object sender, EventArgs e)
        {
            ExtensionsForm.ShowForm();
        }
        
        private void miBasicSettings_Click(object sender, EventArgs e)
        {
            BasicSettingsForm.ShowForm();
        }

        private void miAccessControl_Click(object sender, EventArgs e)
        {
            AccessControlForm.ShowForm();
        }

        private void miMacros_Click(object sender, EventArgs e)
        {
            MacrosForm.ShowForm();
        }

        private void miClearLogs_Click(object sender, EventArgs e)
        {
            // Offers an export first. The list is cleared afterwards, whatever the answer and
            // whether or not a file was saved.
            if (Engine.MessageBoxes.ShowConfirmation("Export logs before clear ?"))
            {
                // Calls the export handler directly so the same save dialog runs; cancelling that
                // dialog still leads to the clear below.
                this.miExportLogs_Click(miExportLogs, new EventArgs());
            }

            // The detail box is emptied too, so it shows nothing from an entry that is gone.
            llLogs.Clear();
            tbLogDetail.Text = "";
        }
        
        private void miExportLogs_Click(object sender, EventArgs e)
        {
            // Export runs only when a file is chosen; the filter limits the dialog to .html names.
            if (this.sfdLogs.ShowDialog() == DialogResult.OK)
            {
                // A new exporter is made for each export and reads the entries from the list
                // control itself.
                LogsExporter _exporter = new LogsExporter();
                _exporter.ExportToHtml(sfdLogs.FileName, llLogs);
            }
        }

        private void miBugsReport_Click(object sender, EventArgs e)
        {
            BugsReportForm.ShowForm();
        }
        
        #endregion

        /// <summary>
        /// Builds the detail text for the selected log entry, or an empty string when nothing is
        /// selected.
        /// </summary>
        private void llLogs_SelectedIndexChange(object sender, EventArgs e)
        {
            //show detail of log
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();

            //get log
            LogEntry _entry = llLogs.SelectedItem;
            // When nothing is selected the builder stays empty, so the detail box is cleared.
            if (_entry != null)
            {
                // Example of the result: the header line, then "Date/Time : " with date and time
                // separated by a space, then a dashed line, then the content.
                _builder.AppendLine(_entry.Header);
                _builder.AppendLine("Date/Time : " + _entry.DateStamp + " " + _entry.TimeStamp);
                _builder.AppendLine("------------------");
                // Content is appended without a trailing newline.
                _builder.Append(_entry.Content.ToString());
            }

            // Assigned on every call, so deselecting clears the detail shown before.
            tbLogDetail.Text = _builder.ToString();
        }
    
    }
}
