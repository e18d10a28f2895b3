namespace SmsRemoteAdminEngine.Core.Plugins
{
    /// <summary>
    /// One loaded plug-in: the object, and it as a command and as an extension where it is one
    /// (null where it is not).
    /// </summary>
    public class SmsRemoteAdminPlugin
    {
        private readonly ISmsRemoteAdminPlugin _plugin;

        public SmsRemoteAdminPlugin(ISmsRemoteAdminPlugin plugin)
        {
            _plugin = plugin;
        }

        public ISmsRemoteAdminPlugin Plugin
        {
            get { return _plugin; }
        }

        public ISmsRemoteAdminCommand Command
        {
            get { return _plugin as ISmsRemoteAdminCommand; }
        }

        public ISmsRemoteAdminExtension Extension
        {
            get { return _plugin as ISmsRemoteAdminExtension; }
        }

        /// <summary>
        /// The command's name for a command, the class name for any other plug-in.
        /// </summary>
        public override string ToString()
        {
            return Command != null ? Command.CommandName : _plugin.GetType().Name;
        }
    }
}
