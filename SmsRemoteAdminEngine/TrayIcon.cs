using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmsRemoteAdminEngine
{
    /// <summary>
    /// The program's icon in the tray; a click on it raises Click.
    /// </summary>
    public class TrayIcon
    {
        private NotifyIcon _notifyIcon;

        public event EventHandler Click;

        public TrayIcon()
        {
            _notifyIcon = new NotifyIcon();
            _notifyIcon.Text = "SMSRemoteAdmin";
            _notifyIcon.Click += new EventHandler(_notifyIcon_Click);
        }

        public void Add(IntPtr iconHandle)
        {
            // Icon.FromHandle does not take ownership of the handle, so the caller keeps it valid
            // while the icon shows.
            _notifyIcon.Icon = Icon.FromHandle(iconHandle);
            _notifyIcon.Visible = true;
        }

        public void Remove()
        {
            // Only hides the icon; Add can show it again.
            _notifyIcon.Visible = false;
        }

        private void _notifyIcon_Click(object sender, EventArgs e)
        {
            if (Click != null)
            {
                // The sender is this TrayIcon, not the NotifyIcon.
                Click(this, e);
            }
        }
    }
}
