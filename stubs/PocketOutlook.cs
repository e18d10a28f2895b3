// Stand-in for Microsoft.WindowsMobile.PocketOutlook e-mail. The accounts are the lines of the
// file "accounts.txt" in the phone folder (see PhoneFolder), one account name a line; a sent
// message is written as a "mail-*.txt" file into the phone's outbox folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using WindowsMobile.Stubs;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class OutlookSession : IDisposable
    {
        private readonly List<EmailAccount> _emailAccounts = new List<EmailAccount>();

        public OutlookSession()
        {
            string fileName = Path.Combine(PhoneFolder.Root, "accounts.txt");
            if (File.Exists(fileName))
            {
                foreach (string line in File.ReadAllLines(fileName))
                {
                    if (line.Trim() != "")
                    {
                        _emailAccounts.Add(new EmailAccount(line.Trim()));
                    }
                }
            }
        }

        public IList<EmailAccount> EmailAccounts
        {
            get { return _emailAccounts; }
        }

        /// <summary>
        /// The stand-in holds no messaging session to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class EmailAccount
    {
        private readonly string _name;

        public EmailAccount(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }
    }

    public class Recipient
    {
        private readonly string _name;
        private readonly string _address;

        public Recipient(string name, string address)
        {
            _name = name;
            _address = address;
        }

        public string Address
        {
            get { return _address; }
        }

        public override string ToString()
        {
            return _name + " <" + _address + ">";
        }
    }

    public class EmailMessage
    {
        private readonly List<Recipient> _to = new List<Recipient>();

        public string BodyText { get; set; }

        public string Subject { get; set; }

        public IList<Recipient> To
        {
            get { return _to; }
        }

        public void Send(EmailAccount account)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("Account: " + account.Name);
            text.AppendLine("To: " + string.Join(", ", _to));
            text.AppendLine("Subject: " + Subject);
            text.AppendLine();
            text.Append(BodyText);
            PhoneFolder.WriteToOutbox("mail", text.ToString());
        }
    }
}
