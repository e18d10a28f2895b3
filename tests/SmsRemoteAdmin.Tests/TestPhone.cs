using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SmsRemoteAdminEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmsRemoteAdmin.Tests
{
    /// <summary>
    /// The phone folder of the stand-ins for this test run, and ways to drive the program's forms.
    /// </summary>
    public static class TestPhone
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "smsra-tests-" + Guid.NewGuid().ToString("N"));

        static TestPhone()
        {
            Environment.SetEnvironmentVariable("SMSREMOTEADMIN_PHONE", Root);
            Directory.CreateDirectory(Root);
            // As in the program, the engine and the forms live on one thread that runs a message
            // loop: incoming SMS are handled there, and Ui runs the tests' steps there.
            ManualResetEvent ready = new ManualResetEvent(false);
            SynchronizationContext ui = null;
            Thread thread = new Thread(delegate()
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                ui = SynchronizationContext.Current;
                try
                {
                    Engine.PluginsLoader.LoadPlugins();
                }
                finally
                {
                    // A failing start makes the tests fail instead of waiting here forever.
                    ready.Set();
                }
                Application.Run();
            });
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            _ui = ui;
        }

        private static SmsRemoteAdmin.Forms.MainForm _mainForm;
        private static SynchronizationContext _ui;

        /// <summary>
        /// Makes sure that the phone folder is set before the engine is created.
        /// </summary>
        public static void Init()
        {
        }

        /// <summary>
        /// The program's one main window, as Program starts it.
        /// </summary>
        public static SmsRemoteAdmin.Forms.MainForm MainForm
        {
            get
            {
                if (_mainForm == null)
                {
                    _mainForm = new SmsRemoteAdmin.Forms.MainForm();
                }
                return _mainForm;
            }
        }

        /// <summary>
        /// Runs a step on the program's thread; what it throws is thrown here.
        /// </summary>
        public static void Ui(Action action)
        {
            Exception error = null;
            _ui.Send(delegate
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    error = exception;
                }
            }, null);
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// The checkout's root folder, where the build puts the program into bin/.
        /// </summary>
        public static string RepositoryRoot
        {
            get
            {
                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "stubs")))
                {
                    root = Path.GetDirectoryName(root.TrimEnd('/'));
                }
                return root;
            }
        }

        /// <summary>
        /// Loads the plug-ins again when a test of Exit has unloaded them.
        /// </summary>
        public static void LoadPluginsAfterExit()
        {
            if (Engine.PluginsCollector.FindCommand("GetPowerState") == null)
            {
                Engine.PluginsLoader.LoadPlugins();
            }
        }

        public static string Outbox
        {
            get { return Path.Combine(Root, "outbox"); }
        }

        public static void WriteState(string state)
        {
            File.WriteAllText(Path.Combine(Root, "state.txt"), state);
        }

        /// <summary>
        /// Drops an SMS into the inbox and returns the SMS sent within the wait, one text each.
        /// </summary>
        public static List<string> Receive(string sender, string body, int expectedReplies)
        {
            LoadPluginsAfterExit();
            Engine.PluginsCollector.MainThreadInvoke = d => d.DynamicInvoke();
            Directory.CreateDirectory(Outbox);
            foreach (string old in Directory.GetFiles(Outbox))
            {
                File.Delete(old);
            }
            string inbox = Path.Combine(Root, "inbox");
            Directory.CreateDirectory(inbox);
            string fileName = Path.Combine(inbox, Guid.NewGuid().ToString("N"));
            File.WriteAllText(fileName + ".tmp", sender + "\n" + body);
            File.Move(fileName + ".tmp", fileName);
            for (int i = 0; i < 100 && (File.Exists(fileName) || Directory.GetFiles(Outbox, "sms-*").Length < expectedReplies); i++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(expectedReplies == 0 ? 1000 : 200);
            return Directory.GetFiles(Outbox, "sms-*").OrderBy(f => f, StringComparer.Ordinal).Select(f => File.ReadAllText(f)).ToList();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Calls an event handler of a form, as a click on its control does.
        /// </summary>
        public static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action, closing each dialog or message box it shows with the result; returns
        /// their texts (a form's title, a message box's message).
        /// </summary>
        public static List<string> AnswerDialogs(DialogResult result, Action action)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Modal)
                        {
                            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
                            form.DialogResult = result;
                            break;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
