using System.IO;
using System.Xml.Serialization;

using GpsReceiver;

namespace basiccommands.Settings
{
    /// <summary>
    /// The plug-in's settings, kept in a file beside its DLL.
    /// </summary>
    public static class CommandsSettings
    {
        /// <summary>
        /// Null until Load runs.
        /// </summary>
        private static GpsReceiverSettings _gpsSettings;

        public static GpsReceiverSettings GpsSettings
        {
            get { return _gpsSettings; }
        }

        private static string FileName
        {
            // Placed beside the assembly, so the path does not depend on the working directory.
            get { return Path.Combine(Path.GetDirectoryName(typeof(CommandsSettings).Assembly.Location), "basiccommands.settings.xml"); }
        }

        /// <summary>
        /// A missing file gives the receiver's defaults.
        /// </summary>
        public static void Load()
        {
            if (File.Exists(FileName))
            {
                using (FileStream stream = File.OpenRead(FileName))
                {
                    // A file that cannot be deserialized throws here and leaves the previous
                    // settings in place.
                    _gpsSettings = (GpsReceiverSettings)new XmlSerializer(typeof(GpsReceiverSettings)).Deserialize(stream);
                }
            }
            else
            {
                _gpsSettings = new GpsReceiverSettings();
            }
        }

        public static void Save()
        {
            // Overwrites any existing file.
            using (FileStream stream = File.Create(FileName))
            {
                new XmlSerializer(typeof(GpsReceiverSettings)).Serialize(stream, _gpsSettings);
            }
        }
    }
}
