using System;
using System.Collections.Generic;

namespace SmsRemoteAdminEngine.Core.Logs
{
    public delegate void LogEntryEventHandler(LogEntry entry);

    /// <summary>
    /// The tree of all application events: entries, each with its lines. It may be called from
    /// any thread; the events are raised on the caller's thread.
    /// </summary>
    public class LogsProvider
    {
        private readonly List<LogEntry> _entries = new List<LogEntry>();

        /// <summary>
        /// Raised when a new entry is opened.
        /// </summary>
        public event LogEntryEventHandler EntryAdded;

        /// <summary>
        /// Raised when a line is added to an entry.
        /// </summary>
        public event LogEntryEventHandler EntryChanged;

        public LogEntry[] Entries
        {
            get
            {
                lock (_entries)
                {
                    return _entries.ToArray();
                }
            }
        }

        /// <summary>
        /// Opens a new entry with this header, stamped with the current date and time.
        /// </summary>
        public void LogAction(string header)
        {
            LogEntry _entry = new LogEntry(header, DateTime.Now);
            lock (_entries)
            {
                _entries.Add(_entry);
            }
            if (EntryAdded != null)
            {
                EntryAdded(_entry);
            }
        }

        /// <summary>
        /// Adds a line to the newest entry; with no entry yet, one without header is opened.
        /// </summary>
        public void LogAction(string text, LogKind kind, LogDirection direction)
        {
            bool _empty;
            lock (_entries)
            {
                _empty = _entries.Count == 0;
            }
            if (_empty)
            {
                LogAction(string.Empty);
            }
            LogEntry _entry;
            lock (_entries)
            {
                _entry = _entries[_entries.Count - 1];
            }
            lock (_entry.Content)
            {
                _entry.Content.Add(new LogLine(text, kind, direction));
            }
            if (EntryChanged != null)
            {
                EntryChanged(_entry);
            }
        }

        public void Clear()
        {
            lock (_entries)
            {
                _entries.Clear();
            }
        }
    }
}
