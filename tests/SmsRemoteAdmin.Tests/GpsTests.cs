using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GpsReceiver;
using Microsoft.Win32;
using SmsRemoteAdmin.Forms;
using SmsRemoteAdminEngine;
using SmsRemoteAdminEngine.Controls;
using Xunit;

namespace SmsRemoteAdmin.Tests
{
    public class GpsTests
    {
        private const string Port = "/dev/ttyUSB8";
        /// <summary>
        /// The key that auto-search reads. The test writes it and then deletes it.
        /// </summary>
        private const string GpsKey = @"System\CurrentControlSet\GPS Intermediate Driver\Drivers\Control Panel Configured Device";

        public GpsTests()
        {
            // xUnit makes a new instance for each test, so this runs before every test.
            TestPhone.Init();
        }

        /// <summary>
        /// Runs the GPS stand-in of stubs/gps on the sample sentences while the test lasts.
        /// </summary>
        private sealed class GpsStandIn : IDisposable
        {
            private readonly Process _process;

            /// <summary>
            /// Seconds between sentences, passed to the script. The reader test uses "0.02".
            /// </summary>
            public GpsStandIn(string interval = "0.2")
            {
                string gps = Path.Combine(TestPhone.RepositoryRoot, "stubs", "gps");
                _process = Process.Start("python3", string.Format("\"{0}\" \"{1}\" {2} {3}",
                    Path.Combine(gps, "gps_standin.py"), Path.Combine(gps, "sample.nmea"), Port, interval));
                // Waits up to 50 × 100 ms = 5 s for the port. If it never appears, the test goes
                // on and later asserts fail.
                for (int i = 0; i < 50 && !File.Exists(Port); i++)
                {
                    Thread.Sleep(100);
                }
            }

            public void Dispose()
            {
                // Waits for exit so the script no longer holds the port when its file is deleted.
                _process.Kill();
                _process.WaitForExit();
                File.Delete(Port);
            }
        }

        private static string Sentence(string body)
        {
            // The NMEA checksum is the XOR of every character between "$" and "*", as two
            // uppercase hex digits. For example, "AB" is 0x41 ^ 0x42 = 0x03, giving "$AB*03".
            int checksum = 0;
            foreach (char c in body)
            {
                checksum ^= c;
            }
            return "$" + body + "*" + checksum.ToString("X2");
        }

        private static List<string> Events(NMEAInterpreter interpreter)
        {
            List<string> events = new List<string>();
            interpreter.FixObtained += () => events.Add("fix");
            interpreter.FixLost += () => events.Add("lost");
            interpreter.PositionChanged += p => events.Add(p.ToString());
            // Satellites are recorded as their PRNs with F when fixed, for example "1 4F 5F".
            interpreter.SattelitesInfoChanged += s => events.Add(string.Join(" ", s.Select(i => i.PRN + (i.Fixed ? "F" : ""))));
            return events;
        }

        private static string Gga(int quality, string hdop)
        {
            // Fields after the time: latitude, longitude, fix quality (0 is none), 8 satellites,
            // HDOP, altitude.
            return Sentence("GPGGA,123519,4807.038,N,01131.000,E," + quality + ",08," + hdop + ",545.4,M,46.9,M,,");
        }

        [Fact]
        public void Gga_GivesTheFixAndANewPosition_AndLosesTheFixWithoutQualityOrWithHdopOfSix()
        {
            NMEAInterpreter interpreter = new NMEAInterpreter();
            List<string> events = Events(interpreter);

            interpreter.Parse(Gga(1, "0.9"));
            // The same position again raises no event.
            interpreter.Parse(Gga(1, "0.9"));
            // An HDOP of 6.0 loses the fix. 5.9 regains it, and the unchanged position is
            // published again.
            interpreter.Parse(Gga(1, "6.0"));
            interpreter.Parse(Gga(1, "5.9"));
            interpreter.Parse(Gga(0, "0.9"));

            // 4807.038 is 48° 7.038'. Then 0.038 × 60 = 2.28'', rounded to 02.
            string position = "48° 07' 02'' N 11° 31' 00'' E";
            Assert.Equal(new[] { "fix", position, "lost", "fix", position, "lost" }, events);
        }

        [Fact]
        public void Gsv_IsPublishedAfterTheLastSentenceOfItsSet_AndGsaMarksTheFixedSatellites()
        {
            NMEAInterpreter interpreter = new NMEAInterpreter();
            List<string> events = Events(interpreter);
            // Two sentences in the set, 6 satellites in view, then PRN, elevation, azimuth and SNR
            // for each. Satellite 24, with an empty SNR, is not among those published.
            string first = Sentence("GPGSV,2,1,06,01,40,083,46,04,17,308,41,05,07,344,39,09,22,228,45");
            string second = Sentence("GPGSV,2,2,06,12,63,041,44,24,31,156,,,,,");

            interpreter.Parse(first);
            // Nothing is published before the last sentence of the set.
            Assert.Empty(events);
            interpreter.Parse(second);
            // Lists 04 and 05 as used in a 3D fix. The next GSV set marks them F.
            interpreter.Parse(Sentence("GPGSA,A,3,04,05,,,,,,,,,,,2.5,1.3,2.1"));
            interpreter.Parse(first);
            interpreter.Parse(second);

            Assert.Equal(new[] { "1 4 5 9 12", "1 4F 5F 9 12" }, events);
        }

        [Fact]
        public void SentenceWithABadChecksum_IsIgnored()
        {
            NMEAInterpreter interpreter = new NMEAInterpreter();
            List<string> events = Events(interpreter);
            string good = Gga(1, "0.9");

            interpreter.Parse(good.Substring(0, good.Length - 2) + "00");

            Assert.Empty(events);
            // The unaltered sentence is valid, so the silence comes from the checksum alone.
            Assert.True(new NMEASentence(good).IsValid);
        }

        [Fact]
        public void GpsCoordinate_Parse_ReadsDegreesMinutesRoundedSecondsAndHemisphere()
        {
            Assert.Equal(new GPSCoordinate(48, 7, 2, 'N'), GPSCoordinate.Parse("4807.038N"));
            // 30.1234' gives 0.1234 × 60 = 7.404'', rounded to 7.
            Assert.Equal(new GPSCoordinate(8, 30, 7, 'E'), GPSCoordinate.Parse("00830.1234E"));
            // Text with no position gives null rather than throwing.
            Assert.Null(GPSCoordinate.Parse("no position"));
        }

        [Fact]
        public void CommandsScreen_ListsTheCommands_ConfigureOnlyForGetGpsPosition_WhichOpensItsDialog()
        {
            using (new GpsStandIn())
            {
                TestPhone.Ui(delegate
                {
                    Engine.PluginsLoader.UnloadPlugins();
                    Engine.PluginsLoader.LoadPlugins();
                    CommandsConfigurationForm form = new CommandsConfigurationForm();
                    ListBox commands = TestPhone.Field<ListBox>(form, "lbCommands");
                    myButton configure = TestPhone.Field<myButton>(form, "bConfigure");
                    Assert.Equal(new[] { "GetGpsPosition", "GetPhoneState", "GetPowerState" }, commands.Items.Cast<object>().Select(c => c.ToString()));

                    // Every command has a description. Only GetGpsPosition, at index 0, enables
                    // Configure.
                    for (int i = 0; i < commands.Items.Count; i++)
                    {
                        commands.SelectedIndex = i;
                        Assert.NotEqual("", TestPhone.Field<myTextBox>(form, "tbDescription").Text);
                        Assert.Equal(i == 0, configure.Enabled);
                    }

                    commands.SelectedIndex = 0;
                    Assert.Equal(new[] { "GPS Configuration" },
                        TestPhone.AnswerDialogs(DialogResult.Cancel, () => TestPhone.Click(form, "bConfigure_Click")));
                });
            }
        }

        private static Form NewGpsDialog()
        {
            TestPhone.LoadPluginsAfterExit();
            Assembly plugin = Engine.PluginsCollector.FindCommand("GetGpsPosition").GetType().Assembly;
            // The type is found by name in the assembly that holds GetGpsPosition.
            Form form = (Form)Activator.CreateInstance(plugin.GetType("basiccommands.ConfigForms.GetGpsPositionConfigForm"));
            form.Show();
            return form;
        }

        [Fact]
        public void GpsDialog_OpenShowsSentencesSatellitesAndPosition_CloseResets_OkSavesPortAndRate_ThenGetGpsPositionAnswers()
        {
            using (new GpsStandIn())
            {
                TestPhone.Ui(delegate
                {
                    Form form = NewGpsDialog();
                    ComboBox ports = TestPhone.Field<ComboBox>(form, "cbComPorts");
                    Assert.Contains(Port, ports.Items.Cast<string>());
                    ports.SelectedItem = Port;
                    TestPhone.Field<ComboBox>(form, "cbBaudRate").SelectedItem = "9600";
                    SectionHeader fix = TestPhone.Field<SectionHeader>(form, "shFixed");
                    SectionHeader latitude = TestPhone.Field<SectionHeader>(form, "shLatitude");
                    SatellitesShown panel = new SatellitesShown(form);

                    // Opening the GPS shows no message box.
                    Assert.Empty(TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "bToogleGps_Click")));
                    // The fixes of a satellite show once a GSA follows its GSV set, which depends on
                    // where the reading joins the sentences.
                    string[] satellites = { "1", "4F", "5F", "9F", "12F", "24F", "25", "31" };
                    // Polls up to 100 × 100 ms = 10 s. DoEvents lets the dialog's updates run on
                    // this thread. The loop stops once the fix, latitude and satellites all show.
                    for (int i = 0; i < 100 && (fix.Caption != "Fixed" || latitude.Caption == "Latitude : N/A" || !panel.Describe().SequenceEqual(satellites)); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    Assert.Equal("Fixed", fix.Caption);
                    Assert.Equal("Latitude : 48° 07' 02'' N", latitude.Caption);
                    Assert.Equal("Longitude : 11° 31' 00'' E", TestPhone.Field<SectionHeader>(form, "shLongitude").Caption);
                    Assert.Contains("$GPGGA,123519", TestPhone.Field<TextBox>(form, "tbLog").Text);
                    Assert.Equal(satellites, panel.Describe());

                    // Pressing again closes the GPS, resets the captions and empties the panel.
                    Assert.Empty(TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "bToogleGps_Click")));
                    Assert.Equal("No fixed", fix.Caption);
                    Assert.Equal("Latitude : N/A", latitude.Caption);
                    Assert.Equal(0, panel.Count);

                    // OK saves the port and rate, which the new dialog must show.
                    TestPhone.Click(form, "miOK_Click");
                    form.Close();
                    form = NewGpsDialog();
                    Assert.Equal(Port, TestPhone.Field<ComboBox>(form, "cbComPorts").SelectedItem);
                    Assert.Equal("9600", TestPhone.Field<ComboBox>(form, "cbBaudRate").SelectedItem);
                    form.Close();
                });
                // Allowing the number and turning on confirmation makes the reply come back as an
                // SMS.
                Engine.AppSettingsManager.Settings.AllowedNumbers = new List<string> { "+15550100" };
                Engine.AppSettingsManager.Settings.ConfirmCommands = true;
                Assert.EndsWith("48° 07' 02'' N 11° 31' 00'' E", TestPhone.Receive("+15550100", "GetGpsPosition", 1).Single());
            }

            Assert.DoesNotContain("°", TestPhone.Receive("+15550100", "GetGpsPosition", 1).Single());
            Assert.Contains("[In/Error] GetGpsPosition: Failure", Engine.LogsProvider.Entries.Last().Content.ToString());

            TestPhone.Ui(delegate
            {
                // The saved port is gone: Open says so and can be pressed again, OK keeps the port.
                Form form = NewGpsDialog();
                // The saved port is no longer listed, so nothing is selected.
                Assert.Null(TestPhone.Field<ComboBox>(form, "cbComPorts").SelectedItem);
                Assert.Equal(new[] { "Error opening GPS" },
                    TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "bToogleGps_Click")));
                Assert.True(TestPhone.Field<myButton>(form, "bToogleGps").Enabled);
                TestPhone.Click(form, "miOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                form.Close();
                form = NewGpsDialog();
                Assert.Equal("9600", TestPhone.Field<ComboBox>(form, "cbBaudRate").SelectedItem);
                form.Close();
            });
        }

        [Fact]
        public void Reader_KeepsUpWithAReceiverSendingMoreThanTenSentencesASecond()
        {
            using (new GpsStandIn("0.02"))
            {
                GPSComReader reader = new GPSComReader(null);
                int count = 0;
                reader.NewSentence += delegate { Interlocked.Increment(ref count); };
                reader.PortName = Port;
                reader.OpenReader();
                Thread.Sleep(2000);
                reader.CloseReader();
                // 2 s at one sentence every 0.02 s is up to 100 sentences. More than 40 means over
                // 20 a second.
                Assert.True(count > 40, count + " sentences in 2 s");
            }
        }

        [Fact]
        public void SatellitesPanel_DrawsRowsUnderFourPixelsHigh()
        {
            TestPhone.Ui(delegate
            {
                Form form = NewGpsDialog();
                Control panel = TestPhone.Field<Control>(form, "sattelitesPanel1");
                // Three pixels a row.
                panel.GetType().GetProperty("Sattelites").SetValue(panel, Enumerable.Range(1, panel.ClientSize.Height / 3).Select(prn => new SatteliteInfo { PRN = prn, SNR = 40 }).ToArray());
                using (Bitmap bitmap = new Bitmap(240, 85))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // OnPaint is protected, so it is invoked by reflection. The test passes if
                    // painting does not throw.
                    panel.GetType().GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { new PaintEventArgs(graphics, new Rectangle(0, 0, 240, 85)) });
                }
                form.Close();
            });
        }

        /// <summary>
        /// The satellites that the dialog's panel shows, each as its PRN and F when fixed.
        /// </summary>
        private sealed class SatellitesShown
        {
            private readonly Control _panel;

            public SatellitesShown(Form form)
            {
                _panel = TestPhone.Field<Control>(form, "sattelitesPanel1");
            }

            private SatteliteInfo[] Sattelites
            {
                // A null array counts as no satellites.
                get { return (SatteliteInfo[])_panel.GetType().GetProperty("Sattelites").GetValue(_panel) ?? new SatteliteInfo[0]; }
            }

            public int Count
            {
                get { return Sattelites.Length; }
            }

            public string[] Describe()
            {
                return Sattelites.Select(s => s.PRN + (s.Fixed ? "F" : "")).ToArray();
            }
        }

        [Fact]
        public void AutoSearch_ReportsThePortOfTheRegistryKey_OrThatNoneIsFound()
        {
            using (new GpsStandIn())
            {
                TestPhone.Ui(delegate
                {
                    Form form = NewGpsDialog();
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(GpsKey))
                    {
                        key.SetValue("Baud", "4800");
                        // The reply is expected to reduce this value to COM7 and report the 4800
                        // baud.
                        key.SetValue("CommPort", "COM7: (IoBase:0x000000)");
                    }
                    Assert.Equal(new[] { "Gps found at COM7(4800bps)" },
                        TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "bAutoFind_Click")));

                    // With the key gone, auto-search reports no port, and the registry is left as
                    // it was found.
                    Registry.LocalMachine.DeleteSubKeyTree(GpsKey);
                    Assert.Equal(new[] { "Gps port not found." },
                        TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "bAutoFind_Click")));
                    form.Close();
                });
            }
        }
    }
}
