using Microsoft.WindowsMobile.PocketOutlook.MessageInterception;

using SmsRemoteAdminEngine.Core.Logs;

namespace SmsRemoteAdminEngine.Core.SmsFlow
{
    /// <summary>
    /// Receives every incoming SMS from its creation on. Each SMS gets a log entry; a sender off
    /// the access list is refused, any other SMS goes to the SmsProcessor.
    /// </summary>
    public class SmsCatcher
    {
        private readonly MessageInterceptor _interceptor;

        public SmsCatcher()
        {
            _interceptor = new MessageInterceptor();
            _interceptor.MessageReceived += new MessageInterceptorEventHandler(_interceptor_MessageReceived);
        }

        private void _interceptor_MessageReceived(object sender, MessageInterceptorEventArgs e)
        {
            string _sender = e.Message.From.Address;
            Engine.LogsProvider.LogAction("SMS from " + _sender);
            Engine.LogsProvider.LogAction(e.Message.Body, LogKind.Info, LogDirection.In);
            if (Engine.GrandsProcessor.IsGranted(_sender))
            {
                Engine.SmsProcessor.Process(_sender, e.Message.Body);
            }
            else
            {
                Engine.LogsProvider.LogAction("Access refused: " + _sender + " is not allowed", LogKind.Warning, LogDirection.In);
            }
        }
    }
}
