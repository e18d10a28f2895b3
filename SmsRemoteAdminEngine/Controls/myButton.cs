using System.Windows.Forms;

namespace SmsRemoteAdminEngine.Controls
{
    /// <summary>
    /// A flat button that shows its Caption.
    /// </summary>
    public class myButton : Button
    {
        public myButton()
        {
            this.FlatStyle = FlatStyle.Flat;
        }

        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}
