using System.Linq;
using System.Text;

using SmsRemoteAdminEngine.Core.Plugins;
using SmsRemoteAdminEngine.Core.SmsFlow;

using Microsoft.WindowsMobile.Status; 


namespace basiccommands.Commands
{
    /// <summary>
    /// SMS command that replies with the operator, missed calls, and unread SMS and MMS counts. It
    /// has no settings, so Load, Unload and Configure do nothing.
    /// </summary>
    class GetPhoneState : ISmsRemoteAdminPlugin, ISmsRemoteAdminCommand
    {
        #region ISmsRemoteAdminPlugin Members

        void ISmsRemoteAdminPlugin.Load(ExtensionLoadArgs loadArgs)
        {
            //no configuration
        }

        void ISmsRemoteAdminPlugin.Unload()
        {
            //no need unload anything
        }

        #endregion

        #region ISmsRemoteAdminCommand Members

        void ISmsRemoteAdminCommand.Execute(SmsCommand command)
        {
            // Always reports success. The status values are read directly with no error path.
            command.ExecuteResultKind = CommandExecuteState.Success;
            StringBuilder result = new StringBuilder();
            result.Append("[" + SystemState.PhoneOperatorName + "]");
            result.Append("Calls:" + SystemState.PhoneMissedCalls.ToString());
            // Caller name and number are added only when at least one call was missed. Example
            // reply: "[Op]Calls:2(Ann<123>),Sms:1,Mms:0".
            if (SystemState.PhoneMissedCalls > 0)
            {
                result.Append("(" + SystemState.PhoneLastIncomingCallerName + "<" + SystemState.PhoneLastIncomingCallerNumber+">)");
            }

            result.Append(",Sms:" + SystemState.MessagingSmsUnread.ToString() + ",");
            result.Append("Mms:" + SystemState.MessagingMmsUnread.ToString() );
            command.ExecuteResult = result.ToString();
        }

        string ISmsRemoteAdminCommand.CommandDescription
        {
            get { return "Returns phone module state. (mms, sms, missed calls, operator name)"; }
        }

        string ISmsRemoteAdminCommand.CommandName
        {
            get { return "GetPhoneState"; }
        }

        bool ISmsRemoteAdminCommand.Configurable
        {
            get { return false; }
        }

        void ISmsRemoteAdminCommand.Configure()
        {
            //no need configure anything
        }

        #endregion
    }

}
