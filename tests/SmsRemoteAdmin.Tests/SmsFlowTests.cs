using System.Collections.Generic;
using System.IO;
using System.Linq;
using SmsRemoteAdminEngine;
using SmsRemoteAdminEngine.Core.Logs;
using SmsRemoteAdminEngine.Core.SmsFlow;
using Xunit;

namespace SmsRemoteAdmin.Tests
{
    public class SmsFlowTests
    {
        /// <summary>
        /// The only number on the allowed list.
        /// </summary>
        private const string Allowed = "+15550100";

        public SmsFlowTests()
        {
            TestPhone.Init();
            AppSettings settings = Engine.AppSettingsManager.Settings;
            // Confirmation is on so commands are answered; one test turns it off.
            settings.ConfirmCommands = true;
            settings.AllowedNumbers = new List<string> { Allowed };
            Macro macro = new Macro();
            macro.Name = "Both";
            macro.Commands.AddRange(new[] { "GetPowerState", "GetPhoneState" });
            settings.Macros = new List<Macro> { macro };
            // These phone state values are the ones the replies below are built from.
            TestPhone.WriteState("PowerBatteryStrength=High\nBluetoothStatePowerOn=true\nWiFiStatePowerOn=false\n"
                + "PhoneOperatorName=Op\nPhoneMissedCalls=2\nPhoneLastIncomingCallerName=Ann\nPhoneLastIncomingCallerNumber=123\n"
                + "MessagingSmsUnread=1\nMessagingMmsUnread=0\n");
        }

        private static string Log(string sender)
        {
            // Last takes the newest entry for that sender and throws if there is none.
            return Engine.LogsProvider.Entries.Last(e => e.Header == "SMS from " + sender).Content.ToString();
        }

        [Fact]
        public void GetPowerState_IsAnsweredFromThePhoneState_AndLogged()
        {
            List<string> replies = TestPhone.Receive(Allowed, "GetPowerState\n", 1);

            // A reply starts with the recipient number and a newline; "\r" is removed so line
            // endings don't matter. true and false become ON and OFF.
            Assert.Equal(new[] { Allowed + "\nBatteryStrength:High,BluetoothPower:ON,WiFiPower:OFF" }, replies.Select(r => r.Replace("\r", "")));
            string log = Log(Allowed);
            Assert.Contains("[In/Info] GetPowerState", log);
            Assert.Contains("[In/Info] GetPowerState: Success", log);
            Assert.Contains("[Out/Info] Reply to " + Allowed + ": BatteryStrength:High", log);
        }

        [Fact]
        public void GetPhoneState_NamesTheCallerOnlyWhenCallsWereMissed()
        {
            // The caller's name and number are added only when missed calls are above 0, as the
            // second reply shows.
            Assert.EndsWith("[Op]Calls:2(Ann<123>),Sms:1,Mms:0", TestPhone.Receive(Allowed, "GetPhoneState", 1).Single());

            TestPhone.WriteState("PhoneOperatorName=Op\nPhoneMissedCalls=0\nMessagingSmsUnread=3\nMessagingMmsUnread=1\n");
            Assert.EndsWith("[Op]Calls:0,Sms:3,Mms:1", TestPhone.Receive(Allowed, "GetPhoneState", 1).Single());
        }

        [Fact]
        public void Macro_RunsItsCommandsInOrder_EachWithItsReply()
        {
            // The padded name still finds the macro, which gives one reply per command in macro
            // order.
            List<string> replies = TestPhone.Receive(Allowed, " Both ", 2);

            Assert.Equal(2, replies.Count);
            Assert.Contains("BatteryStrength:High", replies[0]);
            Assert.Contains("[Op]Calls:2", replies[1]);
            Assert.Contains("Macro Both: GetPowerState, GetPhoneState", Log(Allowed));
        }

        [Fact]
        public void UnknownCommand_GetsAnErrorReply()
        {
            Assert.EndsWith("Unknown command: Reboot", TestPhone.Receive(Allowed, "Reboot", 1).Single());
            Assert.Contains("[In/Error] Reboot: Failure", Log(Allowed));
        }

        [Fact]
        public void ThrowingCommand_GetsTheFailureStateAndAnErrorReply()
        {
            // A level that cannot be parsed makes the command throw, and the sender gets an error
            // reply.
            TestPhone.WriteState("PowerBatteryStrength=NotALevel\n");

            Assert.Contains("GetPowerState error: ", TestPhone.Receive(Allowed, "GetPowerState", 1).Single());
            Assert.Contains("[In/Error] GetPowerState: Failure", Log(Allowed));
        }

        [Fact]
        public void SenderOffTheList_IsRefused_NothingRunsOrIsSent()
        {
            // A sender off the list gets no reply, only a warning, and no command runs.
            Assert.Empty(TestPhone.Receive("+15559999", "GetPowerState", 0));

            string log = Log("+15559999");
            Assert.Contains("[In/Warning] Access refused: +15559999 is not allowed", log);
            Assert.DoesNotContain("GetPowerState:", log);
        }

        [Fact]
        public void ConfirmationOff_RunsTheCommand_AndSendsNothing()
        {
            Engine.AppSettingsManager.Settings.ConfirmCommands = false;

            // With confirmation off the command still runs, but no reply is sent.
            Assert.Empty(TestPhone.Receive(Allowed, "GetPowerState", 0));
            Assert.Contains("[In/Info] GetPowerState: Success", Log(Allowed));
        }

        [Fact]
        public void Settings_AreSavedAndLoadedBack_AndDefaultWhenTheFileIsMissing()
        {
            Engine.AppSettingsManager.SaveSettings();
            // The in-memory list is emptied so that only the load can bring the number back.
            Engine.AppSettingsManager.Settings.AllowedNumbers.Clear();

            Engine.AppSettingsManager.LoadSettings();
            AppSettings loaded = Engine.AppSettingsManager.Settings;
            Assert.Equal(new[] { Allowed }, loaded.AllowedNumbers);
            Assert.Equal(new[] { "GetPowerState", "GetPhoneState" }, loaded.Macros.Single(m => m.Name == "Both").Commands);

            // With the file missing, the load falls back to defaults and writes the file again.
            File.Delete(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SmsRemoteAdmin.settings.xml"));
            Engine.AppSettingsManager.LoadSettings();
            Assert.True(Engine.AppSettingsManager.Settings.ConfirmCommands);
            Assert.Empty(Engine.AppSettingsManager.Settings.AllowedNumbers);
            Assert.Empty(Engine.AppSettingsManager.Settings.Macros);
            Assert.True(File.Exists(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SmsRemoteAdmin.settings.xml")));
        }
    }
}
