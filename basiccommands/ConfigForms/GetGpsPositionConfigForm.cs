using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using GpsReceiver;
using basiccommands.Settings;
using static SmsRemoteAdminEngine.Engine;

namespace basiccommands.ConfigForms
{
    public partial class GetGpsPositionConfigForm : SmsRemoteAdminEngine.Forms.FormsBase
    {
        GPSReceiver gpsReceiver;
        public GetGpsPositionConfigForm()
        {
            InitializeComponent();
            FillPortsList();
            CommandsSettings.Load();
            // IndexOf returns -1 when the saved value is not in the list, which leaves the combo
            // with no selection; OK then keeps the saved value and Open reports an error.
            cbBaudRate.SelectedIndex = cbBaudRate.Items.IndexOf(CommandsSettings.GpsSettings.BaudRate.ToString());
            cbComPorts.SelectedIndex = cbComPorts.Items.IndexOf(CommandsSettings.GpsSettings.PortName);
            // The receiver gets this form, and its events update controls directly, so they are
            // expected to arrive on the UI thread.
            gpsReceiver = new GPSReceiver(this);
            gpsReceiver.FixLost += new NMEAInterpreter.FixLostDelegate(gpsReceiver_FixLost);
            gpsReceiver.FixObtained += new NMEAInterpreter.FixObtainedDelegate(gpsReceiver_FixObtained);
            gpsReceiver.NewSentence += new GPSComReader.NewSentenceDelegate(gpsReceiver_NewSentence);
            gpsReceiver.PositionChanged += new NMEAInterpreter.PositionChangedDelegate(gpsReceiver_PositionChanged);
            gpsReceiver.SattelitesInfoChanged += new NMEAInterpreter.SattelitesInfoChangedDelegate(gpsReceiver_SattelitesInfoChanged);
        }

        private void FillPortsList()
        {
            // Only ports present when the form opens are listed; a port added later will not
            // appear until the form is reopened, or auto search finds it.
            var sortedAvailablePorts = SerialPort.GetPortNames().ToList();
            sortedAvailablePorts.Sort();
            foreach (var s in sortedAvailablePorts)
            {
                cbComPorts.Items.Add(s);
            }
        }

        void gpsReceiver_SattelitesInfoChanged(GpsReceiver.SatteliteInfo[] sattelitesInfo)
        {
            sattelitesPanel1.Sattelites = sattelitesInfo;
        }

        void gpsReceiver_PositionChanged(GpsReceiver.GpsPosition position)
        {
            shLatitude.Caption = "Latitude : " + position.Latitude;
            shLongitude.Caption = "Longitude : " + position.Longitude;
        }

        void gpsReceiver_FixLost()
        {
            shFixed.Caption = "No fixed";
            this.shFixed.ForeColor = System.Drawing.Color.Red;
            shLongitude.ForeColor = System.Drawing.Color.Red;
            shLatitude.ForeColor = System.Drawing.Color.Red;
        }

        void gpsReceiver_FixObtained()
        {
            shFixed.Caption = "Fixed";
            this.shFixed.ForeColor = System.Drawing.Color.Green;
            shLongitude.ForeColor = System.Drawing.Color.Green;
            shLatitude.ForeColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Keeps only the newest 500 characters so the log box does not grow without bound. For
        /// example, a 620-character text has its first 120 characters removed.
        /// </summary>
        void gpsReceiver_NewSentence(object sender, string sentence)
        {
            if (tbLog.Text.Length > 0)
            {
                tbLog.Text += "\r\n" + sentence;
            }
            else
            {
                this.tbLog.Text = sentence;
            }
            if (tbLog.Text.Length > 500) tbLog.Text = tbLog.Text.Remove(0, tbLog.Text.Length - 500);
            // The caret goes to the end and the box scrolls there, so the newest sentence stays in
            // view.
            this.tbLog.SelectionStart = this.tbLog.Text.Length;
            this.tbLog.ScrollToCaret();
        }

        /// <summary>
        /// The port is closed before the settings are saved so the dialog never returns with the
        /// receiver still open.
        /// </summary>
        private void miOK_Click(object sender, EventArgs e)
        {
            if (gpsReceiver.IsOpen)
            {
                bToogleGps.Caption = "Please wait...";
                this.bToogleGps.Enabled = false;
            }
            gpsReceiver.CloseGPS();
            // A combo with no selection keeps the saved value.
            if (cbComPorts.SelectedIndex != -1)
                CommandsSettings.GpsSettings.PortName = (string)cbComPorts.Items[cbComPorts.SelectedIndex];
            if (cbBaudRate.SelectedIndex != -1)
                CommandsSettings.GpsSettings.BaudRate = int.Parse((string)cbBaudRate.Items[cbBaudRate.SelectedIndex]);
            CommandsSettings.Save();
            this.DialogResult = DialogResult.OK;
        }

        private void miCancel_Click(object sender, EventArgs e)
        {
            if (gpsReceiver.IsOpen)
            {
                bToogleGps.Caption = "Please wait...";
                this.bToogleGps.Enabled = false;
            }
            gpsReceiver.CloseGPS();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// While open, the port and baud controls and auto search are disabled, so the selected
        /// values always match the open connection.
        /// </summary>
        private void bToogleGps_Click(object sender, EventArgs e)
        {
            if (gpsReceiver.IsOpen)
            {
                bToogleGps.Caption = "Please wait...";
                this.bToogleGps.Enabled = false;

                gpsReceiver.CloseGPS();

                this.bToogleGps.Enabled = true;
                bToogleGps.Caption = "Open GPS";
                this.bAutoFind.Enabled = true;
                this.cbBaudRate.Enabled = true;
                this.cbComPorts.Enabled = true;
                this.shFixed.ForeColor = System.Drawing.Color.Red;
                shLongitude.ForeColor = System.Drawing.Color.Red;
                shLatitude.ForeColor = System.Drawing.Color.Red;
                shFixed.Caption = "No fixed";
                shLongitude.Caption = "Longitude : N/A";
                shLatitude.Caption = "Latitude : N/A";
                sattelitesPanel1.Sattelites = null;
            }
            else
            {
                bToogleGps.Caption = "Please wait...";
                this.bToogleGps.Enabled = false;
                // The rate is parsed from the list text, so every baud item must be a plain
                // integer string. With no port or rate selected the GPS is not opened.
                if (cbBaudRate.SelectedIndex != -1 && cbComPorts.SelectedIndex != -1)
                {
                    gpsReceiver.BaudRate = int.Parse((string)cbBaudRate.Items[cbBaudRate.SelectedIndex]);
                    gpsReceiver.PortName = (string)cbComPorts.Items[cbComPorts.SelectedIndex];
                    gpsReceiver.OpenGPS();
                }
                // The button is enabled again whether or not the open succeeded, so the user can
                // retry.
                this.bToogleGps.Enabled = true;
                if (gpsReceiver.IsOpen)
                {
                    bToogleGps.Caption = "Close GPS";
                    this.bAutoFind.Enabled = false;
                    this.cbBaudRate.Enabled = false;
                    this.cbComPorts.Enabled = false;
                }
                else
                {
                    bToogleGps.Caption = "Open GPS";
                    MessageBoxes.ShowError("Error opening GPS");
                }
            }
        }

        /// <summary>
        /// The search runs on the UI thread, so the form does not respond until it returns. A null
        /// result means no port answered.
        /// </summary>
        private void bAutoFind_Click(object sender, EventArgs e)
        {
            bAutoFind.Enabled = false;
            var settings = GpsReceiver.GPSReceiver.FindGps();
            bAutoFind.Enabled = true;
            if (settings != null)
            {
                MessageBoxes.ShowInformation(string.Format("Gps found at {0}({1}bps)", settings.PortName, settings.BaudRate));
                // A port found that is not in the list filled at startup is added to it.
                if (!cbComPorts.Items.Contains(settings.PortName))
                    cbComPorts.Items.Add(settings.PortName);
                cbComPorts.SelectedIndex = cbComPorts.Items.IndexOf(settings.PortName);
                cbBaudRate.SelectedIndex = cbBaudRate.Items.IndexOf(settings.BaudRate.ToString());

            }
            else
                MessageBoxes.ShowError("Gps port not found.");
        }
    }
}
