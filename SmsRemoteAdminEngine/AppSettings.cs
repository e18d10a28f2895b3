using System.Collections.Generic;

using SmsRemoteAdminEngine.Core.SmsFlow;

namespace SmsRemoteAdminEngine
{
    /// <summary>
    /// The program's settings as they are stored in the settings file.
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// When set, each command's result is sent back to its sender by SMS.
        /// </summary>
        public bool ConfirmCommands = true;

        /// <summary>
        /// The phone numbers that may run commands.
        /// </summary>
        public List<string> AllowedNumbers = new List<string>();

        public List<Macro> Macros = new List<Macro>();
    }
}
