// Stand-in for the phone's SMS radio (Pocket Outlook's SmsMessage and MessageInterceptor). An
// incoming SMS is a file dropped into the "inbox" folder of the phone folder (see PhoneFolder):
// its first line is the sender's number, the rest is the body. A sent SMS is written the same way
// as an "sms-*.txt" file into the "outbox" folder.
using System;
using System.IO;
using System.Threading;
using Microsoft.WindowsMobile.PocketOutlook.MessageInterception;
using WindowsMobile.Stubs;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class SmsMessage
    {
        private readonly Recipient _from;
        private readonly string _to;
        private readonly string _body;

        public SmsMessage(string to, string body)
        {
            _to = to;
            _body = body;
        }

        internal SmsMessage(Recipient from, string body)
        {
            _from = from;
            _body = body;
        }

        public Recipient From
        {
            get { return _from; }
        }

        public string Body
        {
            get { return _body; }
        }

        public void Send()
        {
            PhoneFolder.WriteToOutbox("sms", _to + Environment.NewLine + _body);
        }
    }
}

namespace Microsoft.WindowsMobile.PocketOutlook.MessageInterception
{
    public class MessageInterceptorEventArgs : EventArgs
    {
        private readonly SmsMessage _message;

        public MessageInterceptorEventArgs(SmsMessage message)
        {
            _message = message;
        }

        public SmsMessage Message
        {
            get { return _message; }
        }
    }

    public delegate void MessageInterceptorEventHandler(object sender, MessageInterceptorEventArgs e);

    /// <summary>
    /// Watches the inbox folder from its creation on. Each message is raised on the thread that
    /// created the interceptor when that thread has a synchronization context (a form's thread),
    /// otherwise on the watching thread. A file ending in ".tmp" is still being written and waits.
    /// </summary>
    public class MessageInterceptor
    {
        private readonly SynchronizationContext _context;

        public event MessageInterceptorEventHandler MessageReceived;

        public MessageInterceptor()
        {
            _context = SynchronizationContext.Current;
            Thread watcher = new Thread(Watch);
            watcher.IsBackground = true;
            watcher.Start();
        }

        private void Watch()
        {
            while (true)
            {
                string[] files = Directory.GetFiles(PhoneFolder.GetFolder("inbox"));
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string fileName in files)
                {
                    if (!fileName.EndsWith(".tmp"))
                    {
                        Receive(fileName);
                    }
                }
                Thread.Sleep(500);
            }
        }

        private void Receive(string fileName)
        {
            string text;
            try
            {
                text = File.ReadAllText(fileName);
                File.Delete(fileName);
            }
            catch (IOException)
            {
                return;
            }
            int lineEnd = text.IndexOf('\n');
            string number = (lineEnd < 0 ? text : text.Substring(0, lineEnd)).Trim();
            string body = lineEnd < 0 ? "" : text.Substring(lineEnd + 1);
            SmsMessage message = new SmsMessage(new Recipient(number, number), body);
            if (_context != null)
            {
                _context.Send(delegate { Raise(message); }, null);
            }
            else
            {
                Raise(message);
            }
        }

        private void Raise(SmsMessage message)
        {
            if (MessageReceived != null)
            {
                MessageReceived(this, new MessageInterceptorEventArgs(message));
            }
        }
    }
}
