namespace GpsReceiver
{
    /// <summary>
    /// One satellite as seen in GSV and GSA sentences. A new instance starts visible and not fixed.
    /// </summary>
    public class SatteliteInfo
    {
        private int prn = 0;
        private int snr = 0;
        private int elevation = 0;
        private int azimuth = 0;
        private bool _fixed = false;
        private bool visible = true;

        public int PRN
        {
            get
            {
                return prn;
            }
            set
            {
                prn = value;
            }
        }
        public int SNR
        {
            get
            {
                return snr;
            }
            set
            {
                snr = value;
            }
        }

        public int Elevation
        {
            get
            {
                return elevation;
            }
            set
            {
                elevation = value;
            }
        }

        public int Azimuth
        {
            get
            {
                return azimuth;
            }
            set
            {
                azimuth = value;
            }
        }

        /// <summary>
        /// A fix is reported only while the satellite is visible. The stored flag is kept, so the
        /// fix reappears if the satellite becomes visible again without a new GSA sentence.
        /// </summary>
        public bool Fixed
        {
            get
            {
                return _fixed && visible;  //un satellite non dovrebbe poter essere fissato senza essere anche visibile.
            }
            set
            {
                _fixed = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }
    }
}
