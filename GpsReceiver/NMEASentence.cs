using System;
using System.Collections.Generic;

namespace GpsReceiver
{
    public enum NMESentenceKind { GPGSA, GPGSV, GPGGA, UNKNOW }

    public class NMEASentence
    {
        #region Member
        private NMESentenceKind _sentenceKind = NMESentenceKind.UNKNOW;
        private bool _isValid = false;
        private string[] _words = new string[0];
        #endregion

        #region Constructor
        /// <summary>
        /// Never throws on malformed text. A sentence without the "GP" prefix, an asterisk or a
        /// matching checksum leaves IsValid false, the kind UNKNOW and Words empty.
        /// </summary>
        public NMEASentence(string sentence)
        {
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"GP.*[\*]");

            System.Text.RegularExpressions.Match m = rx.Match(sentence);
            if (m.Success && m.Value.Length > 0)
            {
                // The checksum is the XOR of every character between "GP" and the asterisk. This
                // equals the standard checksum because the leading '$' is left out.
                int checkSum = m.Value[0];
                int endSentence = m.Value.IndexOf('*');
                for (int i = 1; i < endSentence; i++)
                {
                    checkSum = checkSum ^ m.Value[i];
                }

                // The comparison is against the text after the first asterisk, so trailing
                // characters or a lowercase checksum make the sentence invalid.
                _isValid = sentence.Substring(sentence.IndexOf("*")+1) == checkSum.ToString("X2");
                if (_isValid)
                {
                    sentence = m.Value.Remove(m.Value.Length - 1, 1);
                    _words = sentence.Split(',');

                    // Only the exact uppercase names count. Any other talker or type, such as
                    // "GPRMC", stays UNKNOW.
                    if (Enum.IsDefined(typeof(NMESentenceKind), _words[0]))
                    {
                        _sentenceKind = (NMESentenceKind) Enum.Parse(typeof(NMESentenceKind), _words[0], true);
                    }
                }
            }

        }
        #endregion

        #region Properties
        public NMESentenceKind SentenceKind
        {
            get
            {
                return _sentenceKind;
            }
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }
        }

        public string[] Words
        {
            get
            {
                return _words;
            }
        }
        #endregion
    }
}
