namespace SmsRemoteAdminEngine.Core.SmsFlow
{
    /// <summary>
    /// Only a sender on the access list may run commands.
    /// </summary>
    public class GrandsProcessor
    {
        public bool IsGranted(string sender)
        {
            return Engine.AppSettingsManager.Settings.AllowedNumbers.Contains(sender.Trim());
        }
    }
}
