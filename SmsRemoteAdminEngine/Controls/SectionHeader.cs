using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmsRemoteAdminEngine.Controls
{
    /// <summary>
    /// A header bar that shows its Caption; a click on it shows HelpText when that is not empty.
    /// </summary>
    public class SectionHeader : Control
    {
        private string _caption = string.Empty;
        private string _helpText = string.Empty;

        public SectionHeader()
        {
            this.BackColor = Color.Teal;
            this.ForeColor = Color.White;
            this.Font = new Font("Tahoma", 9F, FontStyle.Bold);
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                // Repaints so the new caption shows. HelpText needs no repaint, since it is only
                // read on a click.
                this.Invalidate();
            }
        }

        public string HelpText
        {
            get { return _helpText; }
            set { _helpText = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush _back = new SolidBrush(this.BackColor))
            using (SolidBrush _fore = new SolidBrush(this.ForeColor))
            {
                e.Graphics.FillRectangle(_back, this.ClientRectangle);
                StringFormat _format = new StringFormat();
                _format.LineAlignment = StringAlignment.Center;
                // The text starts 3 pixels in from the left edge and is centred vertically.
                e.Graphics.DrawString(_caption, this.Font, _fore, new RectangleF(3, 0, this.Width - 3, this.Height), _format);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Click handlers run before the help box opens.
            base.OnClick(e);
            // A null or empty HelpText makes a click show nothing.
            if (!string.IsNullOrEmpty(_helpText))
            {
                Engine.MessageBoxes.ShowInformation(_helpText);
            }
        }
    }
}
