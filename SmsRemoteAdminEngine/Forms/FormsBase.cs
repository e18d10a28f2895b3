using System.Drawing;
using System.Windows.Forms;

namespace SmsRemoteAdminEngine.Forms
{
    /// <summary>
    /// The base form of the program's screens: a phone-sized window in the middle of the screen.
    /// </summary>
    public class FormsBase : Form
    {
        public FormsBase()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = SystemColors.Window;
        }
    }
}
