using System.Threading;

using GpsReceiver;
using SmsRemoteAdminEngine.Core.Plugins;
using SmsRemoteAdminEngine.Core.SmsFlow;

using basiccommands.ConfigForms;
using basiccommands.Settings;

namespace basiccommands.Commands
{
    /// <summary>
    /// SMS command that replies with the GPS position, read from the receiver at the port and rate
    /// saved by its configuration dialog.
    /// </summary>
    class GetGpsPosition : ISmsRemoteAdminPlugin, ISmsRemoteAdminCommand
    {
        /// <summary>
        /// How long a position is waited for, in milliseconds.
        /// </summary>
        private const int PositionTimeout = 20 * 1000;

        #region ISmsRemoteAdminPlugin Members

        void ISmsRemoteAdminPlugin.Load(ExtensionLoadArgs loadArgs)
        {
            //settings are read at each execution
        }

        void ISmsRemoteAdminPlugin.Unload()
        {
            //no need unload anything
        }

        #endregion

        #region ISmsRemoteAdminCommand Members

        /// <summary>
        /// The receiver gets no host: its events arrive on the reading thread while this thread
        /// waits for the first position.
        /// </summary>
        void ISmsRemoteAdminCommand.Execute(SmsCommand command)
        {
            CommandsSettings.Load();
            GpsPosition position = null;
            ManualResetEvent positionReceived = new ManualResetEvent(false);
            GPSReceiver receiver = new GPSReceiver(null);
            receiver.PositionChanged += delegate(GpsPosition newPosition)
            {
                position = newPosition;
                positionReceived.Set();
            };
            receiver.PortName = CommandsSettings.GpsSettings.PortName;
            receiver.BaudRate = CommandsSettings.GpsSettings.BaudRate;
            receiver.OpenGPS();
            bool found = receiver.IsOpen && positionReceived.WaitOne(PositionTimeout);
            receiver.CloseGPS();

            if (found)
            {
                command.ExecuteResultKind = CommandExecuteState.Success;
                command.ExecuteResult = position.ToString();
            }
            else
            {
                command.ExecuteResultKind = CommandExecuteState.Failure;
                command.ExecuteResult = "GPS position not available at " + receiver.PortName;
            }
        }

        string ISmsRemoteAdminCommand.CommandDescription
        {
            get { return "Returns GPS position (latitude and longitude)."; }
        }

        string ISmsRemoteAdminCommand.CommandName
        {
            get { return "GetGpsPosition"; }
        }

        bool ISmsRemoteAdminCommand.Configurable
        {
            get { return true; }
        }

        void ISmsRemoteAdminCommand.Configure()
        {
            GetGpsPositionConfigForm form = new GetGpsPositionConfigForm();
            form.ShowDialog();
            form.Dispose();
        }

        #endregion
    }
}
