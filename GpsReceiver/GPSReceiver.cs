using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace GpsReceiver
{
    /// <summary>
    /// The constructor takes the first listed serial port, or no port name when the machine has
    /// no serial ports.
    /// </summary>
    public class GpsReceiverSettings
    {
        private int _baudRate;
        private string _portName;

        public GpsReceiverSettings()
        {
            _baudRate = 57600;
            _portName = System.IO.Ports.SerialPort.GetPortNames().FirstOrDefault();
        }

        public int BaudRate
        {
            get
            {
                return _baudRate;
            }
            set
            {
                _baudRate = value;
            }
        }

        public string PortName
        {
            get
            {
                return _portName;
            }
            set
            {
                _portName = value;
            }
        }
    }

    /// <summary>
    /// Both coordinates start as empty instances rather than null, so ToString and Equals work
    /// before any assignment.
    /// </summary>
    public class GpsPosition
    {
        private GPSCoordinate _latitude = new GPSCoordinate();
        private GPSCoordinate _longitude = new GPSCoordinate();

        public GPSCoordinate Latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                _latitude = value;
            }
        }

        public GPSCoordinate Longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                _longitude = value;
            }
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", _latitude.ToString(), _longitude.ToString());
        }

        /// <summary>
        /// Comparing against null gives false, which is what lets the first position after a fix
        /// loss always count as a change.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj != null)
            {
                if(obj is GpsPosition)
                {
                    GpsPosition coordObj = obj as GpsPosition;
                    // A null latitude or longitude on this instance would throw here.
                    if (coordObj.Latitude.Equals(Latitude) && coordObj.Longitude.Equals(Longitude))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return base.Equals(obj);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The hash is reference based like the coordinate's, so equal positions are not usable
        /// together as hash keys.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Keyed by satellite PRN. Entries are never removed: a satellite that disappears stays in the
    /// collection and is only marked not visible.
    /// </summary>
    public class SatteliteInfoCollection : Dictionary<int, SatteliteInfo>
    {
        #region Interface
        /// <summary>
        /// An existing entry is updated in place and marked visible, so callers holding it see the
        /// change and its fix flag survives. A new PRN stores the instance passed in.
        /// </summary>
        public void Update(SatteliteInfo si)
        {
            if (this.ContainsKey(si.PRN))
            {
                SatteliteInfo sat = this[si.PRN];
                sat.Azimuth = si.Azimuth;
                sat.Elevation = si.Elevation;
                sat.SNR = si.SNR;
                sat.Visible = true;
            }
            else
            {
                this.Add(si.PRN, si);
            }
        }

        public void ResetFixes()
        {
            foreach (SatteliteInfo item in this.Values)
            {
                item.Fixed = false;
            }
        }

        /// <summary>
        /// A PRN not yet reported by a GSV sentence is ignored, so fixes reported before the
        /// satellite list arrives are lost.
        /// </summary>
        public void SetFixes(int prn, bool fix)
        {
            if (this.ContainsKey(prn))
            {
                this[prn].Fixed = fix;
            }
        }

        public void ResetVisible()
        {
            foreach (SatteliteInfo item in this.Values)
            {
                item.Visible = false;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Builds a new array on each read, holding the collection's own instances.
        /// </summary>
        public SatteliteInfo[] VisibleSattelites
        {
            get
            {
                return this.Values.Where(satteliteinfo => satteliteinfo.Visible).ToArray();
            }
        }
        #endregion
    }

    /// <summary>
    /// Wraps the serial reader and the interpreter and re-raises their events, marshalled to the
    /// host control's thread when a host is given.
    /// </summary>
    public class GPSReceiver
    {
        #region Attributes
        private GPSComReader _reader;
        private NMEAInterpreter _interpreter;

        private string _lastSentence;
        private SatteliteInfo[] _lastSattelitesInfo;
        private GpsPosition _lastPosition;
        private System.Windows.Forms.Control _host = null;
        #endregion

        #region constructor
        public GPSReceiver(System.Windows.Forms.Control host)
        {
            _host = host;
            _interpreter = new NMEAInterpreter();

            _interpreter.SattelitesInfoChanged += new NMEAInterpreter.SattelitesInfoChangedDelegate(_interpreter_SattelitesInfoChanged);
            _interpreter.PositionChanged += new NMEAInterpreter.PositionChangedDelegate(_interpreter_PositionChanged);
            _interpreter.FixLost += new NMEAInterpreter.FixLostDelegate(_interpreter_FixLost);
            _interpreter.FixObtained += new NMEAInterpreter.FixObtainedDelegate(_interpreter_FixObtained);

            // The reader gets no host, so its events arrive on the reading thread. Only this class
            // does the marshalling, which avoids a double Invoke.
            _reader = new GPSComReader(null);
            _reader.NewSentence += new GPSComReader.NewSentenceDelegate(_reader_NewSentence);
        }
        #endregion

        #region handled events

        /// <summary>
        /// The value is stashed in a field because the Action passed to Invoke takes no arguments.
        /// Invoke blocks the reading thread until the user-interface thread has run the handler.
        /// </summary>
        void _interpreter_SattelitesInfoChanged(SatteliteInfo[] sattelitesInfo)
        {
            _lastSattelitesInfo = sattelitesInfo;
            if (_host != null)
            {
                _host.Invoke(new Action(CallSattelitesInfoChangedEvent));
            }
            else
            {
                CallSattelitesInfoChangedEvent();
            }
        }

        void _interpreter_PositionChanged(GpsPosition position)
        {
            _lastPosition = position;
            if (_host != null)
            {
                _host.Invoke(new Action(CallPositionChangedEvent));
            }
            else
            {
                CallPositionChangedEvent();
            }
        }

        void _interpreter_FixObtained()
        {
            if (_host != null)
            {
                _host.Invoke(new Action(CallFixObtainedEvent));
            }
            else
            {
                CallFixObtainedEvent();
            }
        }

        void _interpreter_FixLost()
        {
            if (_host != null)
            {
                _host.Invoke(new Action(CallFixLostEvent));
            }
            else
            {
                CallFixLostEvent();
            }
        }

        /// <summary>
        /// Subscribers see the raw sentence before it is interpreted, so its NewSentence event
        /// always comes before any position or fix event that it causes.
        /// </summary>
        private void _reader_NewSentence(object sender, string sentence)
        {
            _lastSentence = sentence;
            if (_host != null)
            {
                _host.Invoke(new Action(CallNewSentenceEvent));
            }
            else
            {
                CallNewSentenceEvent();
            }

            // Parsing runs on the reading thread, so the interpreter's state is only ever touched
            // from that thread.
            _interpreter.Parse(sentence);
        }
        #endregion

        #region call events
        private void CallSattelitesInfoChangedEvent()
        {
            if (SattelitesInfoChanged != null)
                SattelitesInfoChanged(_lastSattelitesInfo);
        }

        private void CallPositionChangedEvent()
        {
            if (PositionChanged != null)
                PositionChanged(_lastPosition);
        }

        private void CallFixLostEvent()
        {
            if (FixLost != null)
                FixLost();
        }

        private void CallFixObtainedEvent()
        {
            if (FixObtained != null)
                FixObtained();
        }


        private void CallNewSentenceEvent()
        {
            if (NewSentence != null)
                NewSentence(this, _lastSentence);
        }
        #endregion

        #region event definition
        public event GPSComReader.NewSentenceDelegate NewSentence;
        public event NMEAInterpreter.FixLostDelegate FixLost;
        public event NMEAInterpreter.FixObtainedDelegate FixObtained;
        public event NMEAInterpreter.PositionChangedDelegate  PositionChanged;
        public event NMEAInterpreter.SattelitesInfoChangedDelegate SattelitesInfoChanged;
        #endregion

        #region Properties
        public string PortName
        {
            get
            {
                return _reader.PortName;
            }
            set
            {
                _reader.PortName = value;
            }
        }

        public int BaudRate
        {
            get
            {
                return _reader.BaudRate;
            }
            set
            {
                _reader.BaudRate = value;
            }
        }

        public bool IsOpen
        {
            get
            {
                return _reader.IsOpen;
            }
        }
        #endregion

        #region Methods
        public void OpenGPS()
        {
            _reader.OpenReader();
        }

        public void CloseGPS()
        {
            _reader.CloseReader();
        }  
        #endregion

        #region static methods
        /// <summary>
        /// Returns null when the key or either value is missing or empty, or when no port name is
        /// found in the value. A non-numeric baud value makes int.Parse throw.
        /// </summary>
        public static GpsReceiverSettings FindGps()
        {
            GpsReceiverSettings gpsReceiverSettings = null;

            RegistryKey gpsIntermediateDriverKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\GPS Intermediate Driver\Drivers\Control Panel Configured Device");

            if (gpsIntermediateDriverKey != null)
            {
                string baud = gpsIntermediateDriverKey.GetValue("Baud", "").ToString();
                string comPortName = gpsIntermediateDriverKey.GetValue("CommPort", "").ToString();

                if (baud != "" && comPortName != "")
                {
                    /* FORMATO PORTA: “COM7: (IoBase:0x000000)” */
                    Regex portNameRegEx = new Regex(@"[A-Z]{3}[0-9]+");
                    // Keeps only a name such as "COM7" and drops the suffix that follows in the
                    // stored value.
                    Match portNameMatch = portNameRegEx.Match(comPortName);

                    if (portNameMatch.Success)
                    {
                        gpsReceiverSettings = new GpsReceiverSettings();
                        gpsReceiverSettings.BaudRate = int.Parse(baud);
                        gpsReceiverSettings.PortName = portNameMatch.Value;
                    }
                }
                gpsIntermediateDriverKey.Close();
            }
            return gpsReceiverSettings;
        }
        #endregion
    }
}
