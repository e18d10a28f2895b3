using System.Windows.Forms;

namespace SmsRemoteAdminEngine
{
    /// <summary>
    /// The program's message boxes, all captioned with the program's name.
    /// </summary>
    public class MessageBoxes
    {
        private const string Caption = "SMSRemoteAdmin";

        public bool ShowConfirmation(string text)
        {
            // Yes is the default button. True only for Yes.
            return MessageBox.Show(text, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }

        public void ShowInformation(string text)
        {
            // Asterisk is the information icon. ShowError uses Hand, the error icon.
            MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public void ShowError(string text)
        {
            MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
    }
}
