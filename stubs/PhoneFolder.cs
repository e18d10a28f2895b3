// Stand-in for the phone itself: the one folder that holds the phone's state file, e-mail
// accounts, SMS inbox and outbox. The environment variable SMSREMOTEADMIN_PHONE names it;
// without it, the folder "phone" beside the program is used.
using System;
using System.IO;
using System.Threading;

namespace WindowsMobile.Stubs
{
    internal static class PhoneFolder
    {
        private static int _counter;

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("SMSREMOTEADMIN_PHONE");
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "phone");
                }
                return root;
            }
        }

        public static string GetFolder(string name)
        {
            string folder = Path.Combine(Root, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes a new file into the outbox; the name keeps the files in the order they were sent.
        /// </summary>
        public static void WriteToOutbox(string kind, string text)
        {
            string name = string.Format("{0}-{1:yyyyMMdd-HHmmss-fff}-{2}.txt", kind, DateTime.Now, Interlocked.Increment(ref _counter));
            File.WriteAllText(Path.Combine(GetFolder("outbox"), name), text);
        }
    }
}
