using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SmsRemoteAdmin.Forms;
using SmsRemoteAdminEngine;
using SmsRemoteAdminEngine.Controls;
using SmsRemoteAdminEngine.Controls.Lists;
using SmsRemoteAdminEngine.Core.Logs;
using Xunit;

namespace SmsRemoteAdmin.Tests
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            TestPhone.Init();
        }

        [Fact]
        public void Start_LogsTheBootEntriesAndTheLoadedCommands()
        {
            TestPhone.Ui(delegate
            {
                // The log is shared, so only entries added after this count come from this start.
                int before = Engine.LogsProvider.Entries.Length;
                new MainForm();

                LogEntry[] entries = Engine.LogsProvider.Entries.Skip(before).ToArray();
                Assert.Equal(new[] { "Boot log", "Loading core classes", "Loading plugins" }, entries.Select(e => e.Header));
                // entries[1] is the "Loading core classes" entry, going by the header order
                // asserted above.
                Assert.Contains("[In/Info] SmsCatcher.cs ...OK", entries[1].Content.ToString());
                string plugins = entries[2].Content.ToString();
                Assert.Contains("Command loaded: GetPhoneState", plugins);
                Assert.Contains("Command loaded: GetPowerState", plugins);
                Assert.Contains("Command loaded: GetGpsPosition", plugins);
                Assert.Contains("Application initialized", plugins);
            });
        }

        [Fact]
        public void SecondStart_WhileTheProgramRuns_SaysSoAndEnds()
        {
            // The first program runs as a separate process with its own phone directory, so its
            // inbox is apart from the test's.
            string program = Path.Combine(TestPhone.RepositoryRoot, "bin", "SmsRemoteAdmin.exe");
            ProcessStartInfo first = new ProcessStartInfo("mono", "\"" + program + "\"");
            first.UseShellExecute = false;
            string firstPhone = Path.Combine(TestPhone.Root, "first");
            first.EnvironmentVariables["SMSREMOTEADMIN_PHONE"] = firstPhone;
            using (Process running = Process.Start(first))
            {
                try
                {
                    // The first program listens for SMS once it holds the lock and has made its engine;
                    // it is not stopped while it writes its settings file.
                    string settings = Path.Combine(Path.GetDirectoryName(program), "SmsRemoteAdmin.settings.xml");
                    // Polls at most 300 times at 100 ms, about 30 s, then goes on even if the
                    // first program is not ready.
                    for (int i = 0; i < 300 && (!Directory.Exists(Path.Combine(firstPhone, "inbox")) || !File.Exists(settings) || new FileInfo(settings).Length == 0); i++)
                    {
                        Thread.Sleep(100);
                    }
                    // Main is private and static, so it is reached by reflection.
                    MethodInfo main = typeof(MainForm).Assembly.GetType("SmsRemoteAdmin.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

                    TestPhone.Ui(delegate
                    {
                        // Should a second program start instead, its window is closed after a while.
                        Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                        using (System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer())
                        {
                            guard.Interval = 10000;
                            guard.Tick += delegate
                            {
                                // ToArray takes a copy first because closing a form changes
                                // Application.OpenForms during the loop.
                                foreach (Form started in Application.OpenForms.Cast<Form>().Except(before).ToArray())
                                {
                                    started.Close();
                                }
                            };
                            guard.Start();
                            Assert.Equal(new[] { "Application already running." },
                                TestPhone.AnswerDialogs(DialogResult.OK, () => main.Invoke(null, null)));
                        }
                    });
                    // The refused second start must leave the first program running.
                    Assert.False(running.HasExited);
                }
                finally
                {
                    // Killed in finally so the first program never outlives the test, even when an
                    // assert fails.
                    running.Kill();
                }
            }
        }

        [Fact]
        public void TrayClick_ShowsTheWindow_AndHide_HidesIt()
        {
            TestPhone.Ui(delegate
            {
                // Uses the shared form; the Exit test makes its own because exiting disposes the
                // form.
                MainForm form = TestPhone.MainForm;
                form.Show();

                TestPhone.Click(form, "miHide_Click");
                Assert.False(form.Visible);

                TestPhone.Click(form, "_notifyIcon_Click");
                Assert.True(form.Visible);
            });
        }

        [Fact]
        public void SelectingAnEntry_ShowsItsHeaderDateTimeAndLines()
        {
            TestPhone.Ui(delegate
            {
                MainForm form = TestPhone.MainForm;
                ListLogs list = TestPhone.Field<ListLogs>(form, "llLogs");
                Engine.LogsProvider.LogAction("Selected entry");
                Engine.LogsProvider.LogAction("first line", LogKind.Info, LogDirection.In);
                Engine.LogsProvider.LogAction("second line", LogKind.Error, LogDirection.Out);

                // The last item is "Selected entry", because the two calls with a kind and
                // direction add lines to it rather than new entries.
                list.SelectedIndex = list.Items.Count - 1;

                LogEntry entry = list.SelectedItem;
                Assert.Equal("Selected entry" + Environment.NewLine
                    + "Date/Time : " + entry.DateStamp + " " + entry.TimeStamp + Environment.NewLine
                    + "------------------" + Environment.NewLine
                    + "[In/Info] first line" + Environment.NewLine
                    + "[Out/Error] second line" + Environment.NewLine,
                    TestPhone.Field<myTextBox>(form, "tbLogDetail").Text);
            });
        }

        [Fact]
        public void LogAction_AddsLinesToTheNewestEntry_AndOpensOneAfterClear()
        {
            TestPhone.Ui(delegate
            {
                Engine.LogsProvider.LogAction("Older");
                Engine.LogsProvider.LogAction("Newer");
                Engine.LogsProvider.LogAction("line", LogKind.Warning, LogDirection.In);

                LogEntry[] entries = Engine.LogsProvider.Entries;
                // A header-only call opens a new entry, and line calls go to the newest one, so
                // "Older" stays empty.
                Assert.Empty(entries[entries.Length - 2].Content);
                Assert.Equal("line", entries[entries.Length - 1].Content.Single().Text);

                Engine.LogsProvider.Clear();
                // After Clear there is no entry, so a line call opens one by itself.
                Engine.LogsProvider.LogAction("alone", LogKind.Info, LogDirection.Out);
                Assert.Equal("alone", Engine.LogsProvider.Entries.Single().Content.Single().Text);
            });
        }

        [Fact]
        public void Export_WritesEveryEntryWithItsLines_HtmlEscaped()
        {
            TestPhone.Ui(delegate
            {
                Engine.LogsProvider.LogAction("Export <test>");
                Engine.LogsProvider.LogAction("a < b & c", LogKind.Warning, LogDirection.Out);
                string fileName = Path.Combine(TestPhone.Root, "log.html");

                new LogsExporter().ExportToHtml(fileName, new ListLogs());

                string html = File.ReadAllText(fileName);
                Assert.Contains("<h3>Export &lt;test&gt;</h3>", html);
                Assert.Contains("<li>[Out/Warning] a &lt; b &amp; c</li>", html);
                // Splitting on "<h3>" gives one more piece than there are headers, e.g. 3 headers
                // give 4 pieces, so this counts one header per provider entry.
                Assert.Equal(Engine.LogsProvider.Entries.Length, html.Split(new[] { "<h3>" }, StringSplitOptions.None).Length - 1);
            });
        }

        [Fact]
        public void Clear_AsksToExportFirst_ThenEmptiesTheListAndTheDetail()
        {
            TestPhone.Ui(delegate
            {
                MainForm form = TestPhone.MainForm;
                ListLogs list = TestPhone.Field<ListLogs>(form, "llLogs");
                Engine.LogsProvider.LogAction("To clear");
                list.SelectedIndex = list.Items.Count - 1;

                // Answering No skips the export, and the clear still happens.
                Assert.Equal(new[] { "Export logs before clear ?" },
                    TestPhone.AnswerDialogs(DialogResult.No, () => TestPhone.Click(form, "miClearLogs_Click")));

                Assert.Empty(list.Items);
                Assert.Empty(Engine.LogsProvider.Entries);
                Assert.Equal("", TestPhone.Field<myTextBox>(form, "tbLogDetail").Text);
            });
        }

        [Fact]
        public void Extensions_ListsNoExtensionOfTheBundledPlugin_AndCloses()
        {
            TestPhone.Ui(delegate
            {
                using (ExtensionsForm form = new ExtensionsForm())
                {
                    Assert.Empty(TestPhone.Field<ListExtensions>(form, "listExtensions1").Items);
                    // With no extension listed there is nothing to configure, so the button stays
                    // disabled.
                    Assert.False(TestPhone.Field<myButton>(form, "bConfigure").Enabled);

                    TestPhone.Click(form, "miClose_Click");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            });
        }

        [Fact]
        public void Exit_AsksFirst_No_KeepsRunning_Yes_UnloadsThePluginsAndCloses()
        {
            TestPhone.Ui(delegate
            {
                MainForm form = new MainForm();
                form.Show();

                Assert.Equal(new[] { "Do you want to close SMSRemoteAdmin ?" },
                    TestPhone.AnswerDialogs(DialogResult.No, () => TestPhone.Click(form, "miExit_Click")));
                Assert.False(form.IsDisposed);

                TestPhone.AnswerDialogs(DialogResult.Yes, () => TestPhone.Click(form, "miExit_Click"));
                Assert.True(form.IsDisposed);
                // Confirming exit also unloads every plugin.
                Assert.Empty(Engine.PluginsCollector.Plugins);
            });
        }
    }
}
