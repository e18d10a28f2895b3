namespace SmsRemoteAdminEngine.Core.Logs
{
    public enum LogKind { Info, Warning, Error }

    /// <summary>
    /// In: what comes to the phone or is taken in; Out: what the program answers or sends.
    /// </summary>
    public enum LogDirection { In, Out }
}
