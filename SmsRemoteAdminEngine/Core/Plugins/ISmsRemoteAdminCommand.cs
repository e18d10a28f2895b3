using SmsRemoteAdminEngine.Core.SmsFlow;

namespace SmsRemoteAdminEngine.Core.Plugins
{
    /// <summary>
    /// A plug-in that runs the command an SMS names; Execute fills the command's result.
    /// </summary>
    public interface ISmsRemoteAdminCommand
    {
        void Execute(SmsCommand command);
        string CommandName { get; }
        string CommandDescription { get; }
        bool Configurable { get; }
        void Configure();
    }
}
