using System;

namespace GpsReceiver
{
    /// <summary>
    /// Holds a position as whole degrees, minutes and seconds plus a hemisphere letter; the seconds
    /// come from rounding the decimal minutes, so sub-second precision is dropped.
    /// </summary>
    public class GPSCoordinate
    {
        char _hemisphere;

        int _degrees = 0;
        int _minutes = 0;
        int _seconds = 0;

        public GPSCoordinate(int degrees, int minutes, int seconds, char hemisphere)                     
        {
            _degrees = degrees;
            _minutes = minutes;
            _seconds = seconds;
            _hemisphere = hemisphere;
        }

        public GPSCoordinate()  
        { 
        }

        public int Degrees
        {
            get
            {
                return _degrees;
            }
            set
            {
                _degrees = value;
            }
        }

        public int Minutes
        {
            get
            {
                return _minutes;
            }
            set
            {
                _minutes = value;
            }
        }

        public int Seconds
        {
            get
            {
                return _seconds;
            }
            set
            {
                _seconds = value;
            }
        }

        public char Hemisphere
        {
            get
            {
                return _hemisphere;
            }
            set
            {
                _hemisphere = value;
            }
        }


        /// <summary>
        /// Returns null when the text holds no match, and the match may sit anywhere inside the
        /// string.
        /// </summary>
        public static GPSCoordinate Parse(string value)
        {
            // Formato previsto: DDMM.mmmmX
            // Dove: DD indica i gradi, MM i minuti, mmmm i decimi di minuto, X l'hemisphere

            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"([0-9]+)([0-9]{2})[.]([0-9]+)([A-Z])");

            System.Text.RegularExpressions.Match m = rx.Match(value);
            // The two-digit minutes group is greedy from the right, so "4530.5000N" gives 45
            // degrees and 30 minutes, and "00830.1234E" gives 8 degrees.
            if (m.Success && m.Groups.Count == 5)
            {
                GPSCoordinate result = new GPSCoordinate();

                result.Degrees = int.Parse(m.Groups[1].Value);
                result.Minutes = int.Parse(m.Groups[2].Value);

                decimal decimalPart = decimal.Parse("0." + m.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture);
                // The minute fraction becomes rounded seconds, for example 0.5 minutes gives 30
                // and 0.1234 gives 7. A fraction of 0.99 or more rounds to 60 instead of rolling
                // into the minutes.
                result.Seconds = Convert.ToInt32(60 * decimalPart);
                result.Hemisphere = m.Groups[4].Value[0];
                
                return result;
            }
            else
            {
                return null;
            }
        }


        public override string ToString()
        {
            return string.Format("{0}° {1}' {2}'' {3}", 
                                            _degrees,
                                            _minutes.ToString().PadLeft(2,'0'),
                                            _seconds.ToString().PadLeft(2, '0'),
                                            _hemisphere);
        }


        /// <summary>
        /// Two coordinates are equal only when degrees, minutes, seconds and hemisphere all match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj != null)
            {
                if(obj is GPSCoordinate)
                {
                    GPSCoordinate coordObj = obj as GPSCoordinate;
                    if(coordObj.Degrees == Degrees && coordObj.Hemisphere == Hemisphere && coordObj.Minutes == Minutes && coordObj.Seconds == Seconds)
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
        /// The hash stays reference based, so equal coordinates can hash differently and do not
        /// work as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
