using System;
using System.IO;
using System.Reflection;

using SmsRemoteAdminEngine.Core.Logs;

namespace SmsRemoteAdminEngine.Core.Plugins
{
    /// <summary>
    /// Loads the plug-ins of the Plugins folder beside the program into the PluginsCollector.
    /// </summary>
    public class PluginsLoader
    {
        private static string PluginsFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"); }
        }

        /// <summary>
        /// Every class of every DLL in the folder that implements ISmsRemoteAdminPlugin is created,
        /// loaded, logged and collected. A DLL or class that fails is logged and skipped.
        /// </summary>
        public void LoadPlugins()
        {
            Engine.LogsProvider.LogAction("Loading plugins");
            if (Directory.Exists(PluginsFolder))
            {
                foreach (string _fileName in Directory.GetFiles(PluginsFolder, "*.dll"))
                {
                    try
                    {
                        foreach (Type _type in Assembly.LoadFrom(_fileName).GetTypes())
                        {
                            if (_type.IsClass && !_type.IsAbstract && typeof(ISmsRemoteAdminPlugin).IsAssignableFrom(_type))
                            {
                                LoadPlugin(_type);
                            }
                        }
                    }
                    catch (Exception _exception)
                    {
                        Engine.LogsProvider.LogAction(Path.GetFileName(_fileName) + ": " + _exception.Message, LogKind.Error, LogDirection.In);
                    }
                }
            }
            Engine.LogsProvider.LogAction(Engine.PluginsCollector.Plugins.Length + " plugins loaded", LogKind.Info, LogDirection.Out);
        }

        private void LoadPlugin(Type type)
        {
            ISmsRemoteAdminPlugin _plugin = (ISmsRemoteAdminPlugin)Activator.CreateInstance(type);
            _plugin.Load(new ExtensionLoadArgs());
            SmsRemoteAdminPlugin _loaded = new SmsRemoteAdminPlugin(_plugin);
            Engine.PluginsCollector.Add(_loaded);
            if (_loaded.Command != null)
            {
                Engine.LogsProvider.LogAction("Command loaded: " + _loaded.Command.CommandName, LogKind.Info, LogDirection.In);
            }
            if (_loaded.Extension != null)
            {
                Engine.LogsProvider.LogAction("Extension loaded: " + type.Name, LogKind.Info, LogDirection.In);
            }
        }

        /// <summary>
        /// Calls Unload on each plug-in and empties the collector.
        /// </summary>
        public void UnloadPlugins()
        {
            foreach (SmsRemoteAdminPlugin _plugin in Engine.PluginsCollector.Plugins)
            {
                _plugin.Plugin.Unload();
            }
            Engine.PluginsCollector.Clear();
        }
    }
}
