using System;
using System.IO;
using System.Xml.Serialization;

using SmsRemoteAdminEngine.Core.Logs;

namespace SmsRemoteAdminEngine
{
    /// <summary>
    /// Reads and writes the settings file beside the program.
    /// </summary>
    public class AppSettingsManager
    {
        /// <summary>
        /// Settings holds defaults until LoadSettings runs.
        /// </summary>
        private AppSettings _settings = new AppSettings();

        public AppSettings Settings
        {
            get { return _settings; }
        }

        private static string FileName
        {
            // BaseDirectory, not the working directory, so the file is found wherever the program
            // is started from.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmsRemoteAdmin.settings.xml"); }
        }

        /// <summary>
        /// A missing file gives the defaults, which are saved at once.
        /// </summary>
        public void LoadSettings()
        {
            if (File.Exists(FileName))
            {
                using (FileStream stream = File.OpenRead(FileName))
                {
                    // _settings is replaced only after Deserialize returns, so a malformed file
                    // throws and leaves the previous settings in place.
                    _settings = (AppSettings)new XmlSerializer(typeof(AppSettings)).Deserialize(stream);
                }
                Engine.LogsProvider.LogAction("Settings loaded", LogKind.Info, LogDirection.In);
            }
            else
            {
                _settings = new AppSettings();
                // Writing the defaults at once means the next start finds a file to load.
                SaveSettings();
                Engine.LogsProvider.LogAction("Default settings created", LogKind.Info, LogDirection.In);
            }
        }

        public void SaveSettings()
        {
            // File.Create overwrites any existing file in full.
            using (FileStream stream = File.Create(FileName))
            {
                new XmlSerializer(typeof(AppSettings)).Serialize(stream, _settings);
            }
        }
    }
}
