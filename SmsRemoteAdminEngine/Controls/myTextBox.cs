using System.Windows.Forms;

namespace SmsRemoteAdminEngine.Controls
{
    /// <summary>
    /// The program's text box.
    /// </summary>
    public class myTextBox : TextBox
    {
    }
}
