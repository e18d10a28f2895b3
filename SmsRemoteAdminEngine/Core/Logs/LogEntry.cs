using System;
using System.Collections.Generic;
using System.Text;

namespace SmsRemoteAdminEngine.Core.Logs
{
    /// <summary>
    /// One line of a log entry.
    /// </summary>
    public class LogLine
    {
        private readonly string _text;
        private readonly LogKind _kind;
        private readonly LogDirection _direction;

        public LogLine(string text, LogKind kind, LogDirection direction)
        {
            _text = text;
            _kind = kind;
            _direction = direction;
        }

        public string Text
        {
            get { return _text; }
        }

        public LogKind Kind
        {
            get { return _kind; }
        }

        public LogDirection Direction
        {
            get { return _direction; }
        }

        public override string ToString()
        {
            // For example, direction In, kind Error and text "GetGpsPosition: Failure" give
            // "[In/Error] GetGpsPosition: Failure".
            return string.Format("[{0}/{1}] {2}", _direction, _kind, _text);
        }
    }

    /// <summary>
    /// The lines of a log entry; ToString gives them one a line.
    /// </summary>
    public class LogContent : List<LogLine>
    {
        public override string ToString()
        {
            StringBuilder _builder = new StringBuilder();
            // Locks the list itself, so this only keeps out writers that lock the same list.
            lock (this)
            {
                foreach (LogLine _line in this)
                {
                    // AppendLine ends every line with a newline, the last one too.
                    _builder.AppendLine(_line.ToString());
                }
            }
            return _builder.ToString();
        }
    }

    /// <summary>
    /// One event of the log: a header, when it happened, and its lines.
    /// </summary>
    public class LogEntry
    {
        private readonly string _header;
        private readonly DateTime _created;
        /// <summary>
        /// Created with the entry, so Content is never null. Lines are added to it after the entry
        /// exists.
        /// </summary>
        private readonly LogContent _content = new LogContent();

        public LogEntry(string header, DateTime created)
        {
            _header = header;
            _created = created;
        }

        public string Header
        {
            get { return _header; }
        }

        public string DateStamp
        {
            // A fixed pattern; TimeStamp uses a 24-hour clock.
            get { return _created.ToString("yyyy-MM-dd"); }
        }

        public string TimeStamp
        {
            get { return _created.ToString("HH:mm:ss"); }
        }

        public LogContent Content
        {
            get { return _content; }
        }

        public override string ToString()
        {
            return _header;
        }
    }
}
