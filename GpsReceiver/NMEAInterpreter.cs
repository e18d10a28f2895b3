using System;
using System.Linq;

namespace GpsReceiver
{
    /// <summary>
    /// Turns GSA, GSV and GGA sentences into satellite, position and fix events. It keeps state
    /// across sentences and expects them one at a time from a single thread.
    /// </summary>
    public class NMEAInterpreter
    {
        #region delegates
        public delegate void PositionChangedDelegate(GpsPosition position);
        public delegate void SattelitesInfoChangedDelegate(SatteliteInfo[] sattelitesInfo);
        public delegate void FixObtainedDelegate();
        public delegate void FixLostDelegate();
        #endregion

        #region events
        public event PositionChangedDelegate PositionChanged;
        public event SattelitesInfoChangedDelegate SattelitesInfoChanged;
        public event FixObtainedDelegate FixObtained;
        public event FixLostDelegate FixLost;
        #endregion

        #region Member
        GpsPosition _lastPosition = null;
        SatteliteInfoCollection _sattelitesInfo = new SatteliteInfoCollection();
        private bool _fixed = false;  //questa variabile ha necessità di essere memorizzata, perchè i messaggi GPGGA possono contenere informazioni di posizione corrette,
                                      //anche quando non c'è il fissaggio al segnale 
        #endregion

        #region Methods
        public void Parse(string sentence)
        {
            // Invalid or unsupported sentences are dropped silently.
            NMEASentence nmeaSentence = new NMEASentence(sentence);
            if (nmeaSentence.IsValid && nmeaSentence.SentenceKind != NMESentenceKind.UNKNOW)
            {
                switch (nmeaSentence.SentenceKind)
                {
                    case NMESentenceKind.GPGSA:
                        ParseGPGSA(nmeaSentence.Words);
                        break;
                    case NMESentenceKind.GPGSV:
                        ParseGPGSV(nmeaSentence.Words);
                        break;
                    case NMESentenceKind.GPGGA:
                        ParseGPGGA(nmeaSentence.Words);
                        break;
                    default:
                        break;
                }
            }
        }



        /// <summary>
        /// Verifica che i campi specificati dall'array di indici indexes siano validi all'interno del campo words, e quindi non stringhe vuote.
        /// </summary>
        bool ValidFields(string[] words, params int[] indexes)
        {
            bool result = true;

            foreach (int index in indexes)
            {
                if (index < 0 || index >= words.Length || words[index] == string.Empty) //se il campo non è completo
                {
                    result = false;
                    break;  //smetto di verificare il resto dei campi
                }
            }
            return result;
        }
        #endregion

        #region property member
        /// <summary>
        /// Raises FixObtained or FixLost only on a change. The event runs before the field is
        /// updated, so a handler reading the state still sees the old value.
        /// </summary>
        private bool Fixed
        {
            get
            {
                return _fixed;
            }
            set
            {
                if (value != _fixed)
                {
                    if (value)
                    {
                        CallFixObtainedEvent();
                    }
                    else
                    {
                        CallFixLostEvent();
                    }

                    _fixed = value;
                }
            }
        }
        #endregion

        #region Parser
        #region GPGSA
        /// <summary>
        /// Every GSA sentence clears all fixes first, so only the satellites listed in this
        /// sentence stay fixed.
        /// </summary>
        private void ParseGPGSA(string[] words)
        {
            if (ValidFields(words, 2))  //la seconda parola è obbligatoria
            {
                _sattelitesInfo.ResetFixes();

                // Mode '1' means no fix, so the list is skipped. Modes '2' and '3' mean a 2D or 3D
                // fix.
                if (words[2][0] != '1') //se non c'è valido fissaggio
                {
                    // PRN fields are words 3 to 14. A sentence with fewer fields throws
                    // IndexOutOfRangeException here.
                    for (int i = 3; i <= 14; i++)  //scorro gli indici dei satelliti fissati
                    {
                        // Words holding a '.' are skipped, so the PDOP, HDOP and VDOP values can
                        // never be read as PRNs.
                        if (words[i] != "" && !words[i].Contains('.'))
                        {
                            int prn = Convert.ToInt32(words[i]);
                            _sattelitesInfo.SetFixes(prn, true);
                        }
                    }
                }
            }
        }
        #endregion

        #region GPGSV
        /// <summary>
        /// A satellite list can span several sentences: the first resets visibility, each sentence
        /// updates up to four satellites, and the last publishes the list.
        /// </summary>
        private void ParseGPGSV(string[] words)
        {
            if (ValidFields(words, 1, 2, 3))  //tutti e tre i campi dell'intestazione sono obbligatori
            {
                int numMessages = int.Parse(words[1]);
                int numMessage = int.Parse(words[2]);
                if (numMessage == 1)   //se è il primo dei messaggi dello stesso tipo: azzero i satelliti visibili
                {
                    _sattelitesInfo.ResetVisible();
                }

                // Satellite groups start at words 4, 8, 12 and 16. A group with any empty field,
                // such as a missing SNR, is skipped, so that satellite keeps its previous visible
                // flag.
                for (int i = 1; i < 5; i++)   //ogni messaggio ha 4 gruppi di informazioni: devo verificare se tutti e quattro i valori sono validi
                {
                    if (ValidFields(words, i * 4, i * 4 + 1, i * 4 + 2, i * 4 + 3))
                    {
                        SatteliteInfo si = new SatteliteInfo();
                        si.PRN = Convert.ToInt32(words[i * 4]);
                        si.Elevation = Convert.ToInt32(words[i * 4 + 1]);
                        si.Azimuth = Convert.ToInt32(words[i * 4 + 2]);
                        si.SNR = Convert.ToInt32(words[i * 4 + 3]);
                        _sattelitesInfo.Update(si);
                    }
                }

                // The event fires only after the last sentence of a set, so subscribers never see
                // a half-built list. If that last sentence is lost, no event is raised for the
                // cycle.
                if (numMessage == numMessages)  //Se è l'ultimo messaggio rellativo ai satelliti visibili
                {
                    CallSattelitesInfoChangedEvent(_sattelitesInfo.VisibleSattelites);
                }
            }
        }
        #endregion

        #region GPGGA
        /// <summary>
        /// Words are counted from the sentence name: 2 to 5 hold position, 6 the fix quality, 8
        /// HDOP. Word 9 must be present even though it is not read.
        /// </summary>
        private void ParseGPGGA(string[] words)
        {   //["GPGGA"] [time] [latgrad] [N] [longgrad] [EW] [FIX] [SatFIX] [hdop] [altitude] [M] [geoid] [M] [DPGS] [DPGSRef]
            if (ValidFields(words, 2, 3, 4, 5, 6, 8, 9))  //Controllo quali siano i campi obbligatori ai fini della localizzazione
            {
                decimal hdop = Convert.ToDecimal(words[8], System.Globalization.CultureInfo.InvariantCulture);
                int fix = Convert.ToInt32(words[6]);
                // A fix needs a nonzero quality and HDOP below 6; a poorer reading counts as a
                // lost fix.
                if (fix != 0 && hdop < 6)
                {
                    // Joins the value and the hemisphere letter so GPSCoordinate.Parse gets
                    // "DDMM.mmmmX".
                    string gradiLat = words[2] + words[3];
                    string gradiLong = words[4] + words[5];

                    GPSCoordinate Lat = GPSCoordinate.Parse(gradiLat);
                    GPSCoordinate Long = GPSCoordinate.Parse(gradiLong);

                    // If either coordinate fails to parse, nothing changes: no fix change and no
                    // position event.
                    if (Lat != null && Long != null)
                    {
                        // A fix is obtained before the position event, so subscribers always get
                        // FixObtained first.
                        this.Fixed = true;

                        GpsPosition position = new GpsPosition();
                        position.Latitude = Lat;
                        position.Longitude = Long;
                        
                        //la posizione la propago solo se è differente dalla precedente
                        if (!position.Equals(_lastPosition))
                        {
                            _lastPosition = position;
                            CallPositionChangedEvent(position);
                        }
                    }
                }
                else
                {
                    // Clearing the last position means the first position after the fix returns is
                    // always reported.
                    _lastPosition = null;
                    this.Fixed = false;
                }
            }
        }
        #endregion
        #endregion
        #region call events
        private void CallPositionChangedEvent(GpsPosition position)
        {
            if (PositionChanged != null)
                PositionChanged(position);
        }

        private void CallSattelitesInfoChangedEvent(SatteliteInfo[] sattelitesInfo)
        {
            if (SattelitesInfoChanged != null)
                SattelitesInfoChanged(sattelitesInfo);
        }

        private void CallFixObtainedEvent()
        {
            if (FixObtained != null)
                FixObtained();
        }

        private void CallFixLostEvent()
        {
            if (FixLost != null)
                FixLost();
        }
        #endregion
    }
}
