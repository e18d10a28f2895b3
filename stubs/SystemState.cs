// Stand-in for Microsoft.WindowsMobile.Status.SystemState, the phone's state. Each value is read
// from the key=value file "state.txt" in the phone folder (see PhoneFolder), for example
// "PowerBatteryStrength=High" or "PhoneMissedCalls=2". A missing key reads as empty, zero or off.
using System;
using System.Collections.Generic;
using System.IO;
using WindowsMobile.Stubs;

namespace Microsoft.WindowsMobile.Status
{
    public enum BatteryLevel { VeryLow, Low, Medium, High, VeryHigh }

    public static class SystemState
    {
        public static string PhoneOperatorName { get { return Read("PhoneOperatorName"); } }
        public static int PhoneMissedCalls { get { return ReadInt("PhoneMissedCalls"); } }
        public static string PhoneLastIncomingCallerName { get { return Read("PhoneLastIncomingCallerName"); } }
        public static string PhoneLastIncomingCallerNumber { get { return Read("PhoneLastIncomingCallerNumber"); } }
        public static int MessagingSmsUnread { get { return ReadInt("MessagingSmsUnread"); } }
        public static int MessagingMmsUnread { get { return ReadInt("MessagingMmsUnread"); } }
        public static bool BluetoothStatePowerOn { get { return ReadBool("BluetoothStatePowerOn"); } }
        public static bool WiFiStatePowerOn { get { return ReadBool("WiFiStatePowerOn"); } }

        public static BatteryLevel PowerBatteryStrength
        {
            get
            {
                string value = Read("PowerBatteryStrength");
                return value == "" ? BatteryLevel.VeryLow : (BatteryLevel)Enum.Parse(typeof(BatteryLevel), value, true);
            }
        }

        private static string Read(string key)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string fileName = Path.Combine(PhoneFolder.Root, "state.txt");
            if (File.Exists(fileName))
            {
                foreach (string line in File.ReadAllLines(fileName))
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                    }
                }
            }
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        private static int ReadInt(string key)
        {
            string value = Read(key);
            return value == "" ? 0 : int.Parse(value);
        }

        private static bool ReadBool(string key)
        {
            string value = Read(key).ToLowerInvariant();
            return value == "true" || value == "on" || value == "1";
        }
    }
}
