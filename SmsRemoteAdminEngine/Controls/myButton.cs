using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmsRemoteAdminEngine.Controls
{
    /// <summary>
    /// A flat button that draws its Caption centred; a disabled button is drawn greyed.
    /// </summary>
    public class myButton : Control
    {
        private string _caption = string.Empty;

        public myButton()
        {
            this.BackColor = SystemColors.Control;
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A disabled button ignores its own BackColor and ForeColor and uses the system
            // control and grey-text colours.
            using (SolidBrush _back = new SolidBrush(this.Enabled ? this.BackColor : SystemColors.Control))
            using (SolidBrush _fore = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
            using (Pen _border = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.FillRectangle(_back, this.ClientRectangle);
                // DrawRectangle covers its right and bottom edges, so the full size would draw
                // those lines outside the client area.
                e.Graphics.DrawRectangle(_border, 0, 0, this.Width - 1, this.Height - 1);
                StringFormat _format = new StringFormat();
                _format.Alignment = StringAlignment.Center;
                _format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(_caption, this.Font, _fore, this.ClientRectangle, _format);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repaints so the greyed look follows Enabled.
            this.Invalidate();
        }
    }
}
