namespace SmsRemoteAdminEngine.Core.Plugins
{
    /// <summary>
    /// A plug-in that extends the program; it is listed in Settings > Extensions.
    /// </summary>
    public interface ISmsRemoteAdminExtension
    {
        string ExtensionDescription { get; }
        bool Configurable { get; }
        void Configure();
    }
}
