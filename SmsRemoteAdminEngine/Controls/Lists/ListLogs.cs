using System;
using System.Windows.Forms;

using SmsRemoteAdminEngine.Core.Logs;

namespace SmsRemoteAdminEngine.Controls.Lists
{
    /// <summary>
    /// Shows the entries of Engine.LogsProvider as they come, from whatever thread they are logged.
    /// </summary>
    public class ListLogs : ListBox
    {
        public event EventHandler SelectedIndexChange;

        public ListLogs()
        {
            // Entries already logged are shown first; only later ones arrive through the events.
            this.Items.AddRange(Engine.LogsProvider.Entries);
            Engine.LogsProvider.EntryAdded += new LogEntryEventHandler(LogsProvider_EntryAdded);
            Engine.LogsProvider.EntryChanged += new LogEntryEventHandler(LogsProvider_EntryChanged);
        }

        public new LogEntry SelectedItem
        {
            get { return base.SelectedItem as LogEntry; }
        }

        /// <summary>
        /// Empties the list and the logs provider.
        /// </summary>
        public void Clear()
        {
            // The provider is cleared too, so a new list built afterwards starts empty as well.
            Engine.LogsProvider.Clear();
            this.Items.Clear();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndexChange != null)
            {
                SelectedIndexChange(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The provider's events hold a reference to this control; without removing them,
            // entries would keep arriving for a disposed list.
            Engine.LogsProvider.EntryAdded -= new LogEntryEventHandler(LogsProvider_EntryAdded);
            Engine.LogsProvider.EntryChanged -= new LogEntryEventHandler(LogsProvider_EntryChanged);
            base.Dispose(disposing);
        }

        private void LogsProvider_EntryAdded(LogEntry entry)
        {
            // Entries may be logged from any thread; BeginInvoke queues the call on the UI thread
            // without blocking the logging thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new LogEntryEventHandler(LogsProvider_EntryAdded), entry);
                return;
            }
            this.Items.Add(entry);
        }

        /// <summary>
        /// A new line of the selected entry is shown at once.
        /// </summary>
        private void LogsProvider_EntryChanged(LogEntry entry)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new LogEntryEventHandler(LogsProvider_EntryChanged), entry);
                return;
            }
            // Only the selected entry re-raises the selection event, so a detail view refreshes
            // without unrelated entries triggering it.
            if (this.SelectedItem == entry)
            {
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }
    }
}
