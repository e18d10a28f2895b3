using SmsRemoteAdminEngine.Core.Plugins;
using SmsRemoteAdminEngine.Core.SmsFlow;

using Microsoft.WindowsMobile.Status; 



namespace basiccommands.Commands
{
    /// <summary>
    /// SMS command that replies with battery, Bluetooth and Wi-Fi power state. It has no settings,
    /// so Load, Unload and Configure do nothing.
    /// </summary>
    class GetPowerState : ISmsRemoteAdminPlugin, ISmsRemoteAdminCommand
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
            command.ExecuteResultKind = CommandExecuteState.Success;
            // Flags are sent as ON or OFF, and the battery value is formatted as the enum's name.
            // Example: "BatteryStrength:High,BluetoothPower:ON,WiFiPower:OFF".
            command.ExecuteResult =
                string.Format("BatteryStrength:{0},BluetoothPower:{1},WiFiPower:{2}"
                ,SystemState.PowerBatteryStrength
                ,SystemState.BluetoothStatePowerOn ? "ON" : "OFF"
                ,SystemState.WiFiStatePowerOn ? "ON" : "OFF");
        }

        string ISmsRemoteAdminCommand.CommandDescription
        {
            get { return "Returns battery strength, bluetooth and wifi power state."; }
        }

        string ISmsRemoteAdminCommand.CommandName
        {
            get { return "GetPowerState"; }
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
