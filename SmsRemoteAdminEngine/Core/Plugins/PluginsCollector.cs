using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SmsRemoteAdminEngine.Core.SmsFlow;

namespace SmsRemoteAdminEngine.Core.Plugins
{
    /// <summary>
    /// Runs a delegate on the thread that owns the main form, as Control.Invoke does.
    /// </summary>
    public delegate object InvokeMethodDelegate(Delegate method);

    /// <summary>
    /// The loaded plug-ins. Commands are executed through MainThreadInvoke, on the form's thread.
    /// </summary>
    public class PluginsCollector
    {
        private readonly List<SmsRemoteAdminPlugin> _plugins = new List<SmsRemoteAdminPlugin>();

        public InvokeMethodDelegate MainThreadInvoke;

        public SmsRemoteAdminPlugin[] Plugins
        {
            get { return _plugins.ToArray(); }
        }

        public void Add(SmsRemoteAdminPlugin plugin)
        {
            _plugins.Add(plugin);
        }

        public void Clear()
        {
            _plugins.Clear();
        }

        public ISmsRemoteAdminCommand FindCommand(string commandName)
        {
            foreach (SmsRemoteAdminPlugin _plugin in _plugins)
            {
                if (_plugin.Command != null && string.Equals(_plugin.Command.CommandName, commandName, StringComparison.OrdinalIgnoreCase))
                {
                    return _plugin.Command;
                }
            }
            return null;
        }

        /// <summary>
        /// An unknown command, or one that throws, gets the failure state and an error text.
        /// </summary>
        public void ExecuteCommand(SmsCommand command)
        {
            ISmsRemoteAdminCommand _command = FindCommand(command.CommandName);
            if (_command == null)
            {
                command.ExecuteResultKind = CommandExecuteState.Failure;
                command.ExecuteResult = "Unknown command: " + command.CommandName;
                return;
            }
            try
            {
                MainThreadInvoke(new MethodInvoker(delegate { _command.Execute(command); }));
            }
            catch (Exception _exception)
            {
                command.ExecuteResultKind = CommandExecuteState.Failure;
                command.ExecuteResult = command.CommandName + " error: " + _exception.GetBaseException().Message;
            }
        }
    }
}
