namespace SmsRemoteAdminEngine.Core.SmsFlow
{
    public enum CommandExecuteState { Success, Failure }

    /// <summary>
    /// One command to run for the sender of an SMS, and its result.
    /// </summary>
    public class SmsCommand
    {
        private readonly string _sender;
        private readonly string _commandName;

        public SmsCommand(string sender, string commandName)
        {
            _sender = sender;
            _commandName = commandName;
        }

        public string Sender
        {
            get { return _sender; }
        }

        public string CommandName
        {
            get { return _commandName; }
        }

        public CommandExecuteState ExecuteResultKind;

        public string ExecuteResult = string.Empty;
    }
}
