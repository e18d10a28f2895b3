using SmsRemoteAdminEngine.Core.Logs;

namespace SmsRemoteAdminEngine.Core.SmsFlow
{
    /// <summary>
    /// Runs the command or macro that an SMS body names and has each result confirmed.
    /// </summary>
    public class SmsProcessor
    {
        public void Process(string sender, string body)
        {
            // Surrounding spaces do not change the name.
            string _name = body.Trim();
            string[] _commandNames = Engine.MacrosManager.GetCommandNames(_name);
            // Logs the expansion only when the name became something other than just itself.
            if (_commandNames.Length != 1 || _commandNames[0] != _name)
            {
                Engine.LogsProvider.LogAction("Macro " + _name + ": " + string.Join(", ", _commandNames), LogKind.Info, LogDirection.In);
            }
            // Each command is run, logged and confirmed in turn. A failed result does not stop the
            // commands after it.
            foreach (string _commandName in _commandNames)
            {
                SmsCommand _command = new SmsCommand(sender, _commandName);
                Engine.PluginsCollector.ExecuteCommand(_command);
                Engine.LogsProvider.LogAction(_commandName + ": " + _command.ExecuteResultKind,
                    _command.ExecuteResultKind == CommandExecuteState.Success ? LogKind.Info : LogKind.Error, LogDirection.In);
                Engine.CommandsSmsConfirmator.Confirm(_command);
            }
        }
    }
}
