namespace SmsRemoteAdminEngine.Core.Plugins
{
    /// <summary>
    /// A class in a DLL of the Plugins folder that the program creates and loads at start.
    /// </summary>
    public interface ISmsRemoteAdminPlugin
    {
        void Load(ExtensionLoadArgs loadArgs);
        void Unload();
    }

    /// <summary>
    /// What a plug-in is given when it is loaded.
    /// </summary>
    public class ExtensionLoadArgs : System.EventArgs
    {
    }
}
