using System;
using System.Collections.Generic;

namespace SmsRemoteAdminEngine.Core.SmsFlow
{
    /// <summary>
    /// A name for a list of command names, run in order.
    /// </summary>
    public class Macro
    {
        public string Name;
        public List<string> Commands = new List<string>();

        public override string ToString()
        {
            return Name + " = " + string.Join(", ", Commands);
        }
    }

    /// <summary>
    /// Turns the name an SMS gives into the command names to run.
    /// </summary>
    public class MacrosManager
    {
        /// <summary>
        /// A macro's name gives its commands; any other name is one command.
        /// </summary>
        public string[] GetCommandNames(string name)
        {
            foreach (Macro _macro in Engine.AppSettingsManager.Settings.Macros)
            {
                if (string.Equals(_macro.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return _macro.Commands.ToArray();
                }
            }
            return new string[] { name };
        }
    }
}
