using System.IO.Ports;
using System.Threading;
using System;

namespace GpsReceiver
{
    /// <summary>
    /// Classe che si occupa della lettura di sequenze dal ricevitore GPS
    /// </summary>
    public class GPSComReader
    {
        /// <summary>
        /// Events are invoked on this control's thread when it is set; otherwise they run on the
        /// reading thread.
        /// </summary>
        private System.Windows.Forms.Control _host;

        private SerialPort _port;
        private Thread _readingThread;
        bool _threadActive = false;

        private string _lastSentence;

        public GPSComReader(System.Windows.Forms.Control hostControl) 
        {
            _host = hostControl;
            _port = new SerialPort();
            this.BaudRate = 57600;
        }



        /// <summary>
        /// The finalizer closes the port and can join the reading thread, but that thread keeps the
        /// object reachable, so it only helps once reading has already stopped.
        /// </summary>
        ~GPSComReader()
        {
            CloseReader();
        }

        public string PortName
        {
            get
            {
                return _port.PortName;
            }
            set
            {
                _port.PortName = value;
            }
        }

        public int BaudRate
        {
            get
            {
                return _port.BaudRate;
            }
            set
            {
                _port.BaudRate = value;
            }
        }
        
        public bool IsOpen
        {
            get
            {
                return _threadActive;
            }
        }

        /// <summary>
        /// A failed open leaves IsOpen false without reporting why, and the port closed.
        /// </summary>
        public void OpenReader()
        {
            if (!IsOpen)
            {
                try
                {
                    _port.Open();
                    
                    _readingThread = new Thread(new ThreadStart(ThreadProc));
                    _readingThread.Name = _port.PortName + "(" + _port.BaudRate.ToString() + ")";

                    _threadActive = true;
                    _readingThread.Start();
                }
                catch
                {
                    _port.Close();
                    _threadActive = false;
                }
            }
        }

        /// <summary>
        /// The port is closed first so a blocked ReadLine throws and the loop can see the cleared
        /// flag. The join waits at most 5 seconds.
        /// </summary>
        public void CloseReader()
        {
            if (IsOpen)
            {
                _port.Close();
                _threadActive = false;
                _readingThread.Join(5 * 1000);
            }
        }



        /// <summary>
        /// Each line is read as soon as it comes; after an empty read the 100 ms pause bounds how
        /// often the loop runs. A read error, such as the port closing or the device failing,
        /// closes the port and ends reading, and IsOpen turns false.
        /// </summary>
        private void ThreadProc()
        {
            while (_threadActive)
            {
                _lastSentence = string.Empty;

                try
                {
                    _lastSentence = _port.ReadLine();
                }
                catch
                {    
                    _port.Close();
                    _threadActive = false;
                }

                if (_lastSentence.Length > 0)
                {
                    // ReadLine splits on '\n', so the trailing '\r' of each sentence has to be
                    // removed here or the checksum comparison fails.
                    _lastSentence = _lastSentence.Trim('\r');
                    //gestire l'evento
                    if (_host != null)
                    {
                        _host.Invoke(new Action(CallEvent));
                    }
                    else
                    {
                        CallEvent();
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        public delegate void NewSentenceDelegate(object sender, string sentence);
        public event NewSentenceDelegate NewSentence;

        private void CallEvent()
        {
            if(NewSentence != null)
            {
                NewSentence(this, _lastSentence);
            }
        }
    }
}
