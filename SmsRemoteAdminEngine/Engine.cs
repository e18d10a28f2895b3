using SmsRemoteAdminEngine.Core.Logs;
using SmsRemoteAdminEngine.Core.Plugins;
using SmsRemoteAdminEngine.Core.SmsFlow;

namespace SmsRemoteAdminEngine
{
    /// <summary>
    /// Holds the program's components. They are created in the order below, the SmsCatcher last,
    /// which starts listening for SMS as soon as it exists.
    /// </summary>
    public static class Engine
    {
        #region Components

        public static readonly LogsProvider LogsProvider = new LogsProvider();
        public static readonly MessageBoxes MessageBoxes = new MessageBoxes();
        public static readonly AppSettingsManager AppSettingsManager = new AppSettingsManager();
        public static readonly PluginsCollector PluginsCollector = new PluginsCollector();
        public static readonly PluginsLoader PluginsLoader = new PluginsLoader();
        public static readonly TrayIcon TrayIcon = new TrayIcon();
        public static readonly MacrosManager MacrosManager = new MacrosManager();
        public static readonly GrandsProcessor GrandsProcessor = new GrandsProcessor();
        public static readonly CommandsSmsConfirmator CommandsSmsConfirmator = new CommandsSmsConfirmator();
        public static readonly SmsProcessor SmsProcessor = new SmsProcessor();
        public static readonly SmsCatcher SmsCatcher = new SmsCatcher();

        #endregion

        /// <summary>
        /// An explicit static constructor makes the components be created at the first use of the
        /// engine, on that thread, and not earlier.
        /// </summary>
        static Engine()
        {
        }
    }
}
