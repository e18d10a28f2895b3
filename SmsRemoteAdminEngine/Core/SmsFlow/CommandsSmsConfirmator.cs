using Microsoft.WindowsMobile.PocketOutlook;

using SmsRemoteAdminEngine.Core.Logs;

namespace SmsRemoteAdminEngine.Core.SmsFlow
{
    /// <summary>
    /// Sends a command's result back to its sender by SMS when confirmation is on.
    /// </summary>
    public class CommandsSmsConfirmator
    {
        public void Confirm(SmsCommand command)
        {
            if (Engine.AppSettingsManager.Settings.ConfirmCommands)
            {
                new SmsMessage(command.Sender, command.ExecuteResult).Send();
                Engine.LogsProvider.LogAction("Reply to " + command.Sender + ": " + command.ExecuteResult, LogKind.Info, LogDirection.Out);
            }
            else
            {
                Engine.LogsProvider.LogAction("Confirmation off: no reply sent", LogKind.Info, LogDirection.Out);
            }
        }
    }
}
