/*
 * Draws a list of satellites as stacked rows, each with a horizontal signal-strength bar and a
 * right-aligned "PRN:x SNR:y" label, or a centered red notice when the list is null or empty.
 * Setting the Sattelites property stores the array and invalidates the control, so the next
 * OnPaint redraws from it. Rows are composed into an off-screen bitmap and copied to the screen in
 * one call, and the GDI objects created during painting are disposed before OnPaint returns.
 */
using System;

using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Imaging;

using GpsReceiver;

namespace basiccommands.Controls
{
    public class SattelitesPanel : UserControl
    {
        /// <summary>
        /// Null means no data; painting treats null and an empty array alike.
        /// </summary>
        private SatteliteInfo[] _sattelites = null;
        
        public SattelitesPanel()
        {
            this.BackColor = SystemColors.Window ;
        }

        public SatteliteInfo[] Sattelites
        {
            get { return _sattelites; }
            set 
            { 
                _sattelites = value;
                // Invalidate only queues a repaint, so several assignments before the next paint
                // lead to a single redraw.
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rt = this.ClientRectangle;
            SolidBrush backBrush = new SolidBrush(this.BackColor);
            SolidBrush fontNoFix = new SolidBrush(Color.Red);
            SolidBrush fontFix = new SolidBrush(Color.Green);
            SolidBrush fontBrush = new SolidBrush(Color.Black);
            Pen linePen = new Pen(Color.Black, 1);
            Rectangle backRect;

            if ((_sattelites != null) && (_sattelites.Length > 0))
            {
                // Rows share the height evenly but never exceed 40 pixels; a 200 pixel panel with
                // 10 satellites gives 20, while with 3 satellites 66 is cut to 40, leaving space
                // below the rows.
                int hItem = this.ClientRectangle.Height / _sattelites.Length;
                hItem = (hItem > 40 ? 40 : hItem);
                // The bar is drawn at a fixed 100 pixel width and later stretched across the row,
                // so SNR counts as a fraction of 100: SNR 50 fills half the row.
                Bitmap snrBitmap = new Bitmap(100, hItem);
                Graphics snrGraph = Graphics.FromImage(snrBitmap);
                Bitmap finalBitmap = new Bitmap(rt.Width, rt.Height);
                Graphics finalGraph = Graphics.FromImage(finalBitmap);
                // These two-pixel bitmaps, stretched over the bar width, produce a fade from the
                // solid colour to the background.
                Bitmap redGradient = new Bitmap(2, 1);
                Bitmap greenGradient = new Bitmap(2, 1);
                redGradient.SetPixel(0, 0, Color.Red);
                redGradient.SetPixel(1, 0, this.BackColor);
                greenGradient.SetPixel(0, 0, Color.Green);
                greenGradient.SetPixel(1, 0, this.BackColor);
                StringFormat fmt = new StringFormat();
                fmt.Alignment = StringAlignment.Far;
                fmt.LineAlignment = StringAlignment.Center;
                // The font size follows the row height, so a 40 pixel row uses size 10; a row under
                // 8 pixels uses size 1.
                Font fnt = new Font("Tahoma", Math.Max(1, hItem / 4), FontStyle.Regular);
                finalGraph.FillRectangle(backBrush, rt);
                for (int idx = 0; idx < _sattelites.Length; idx++)
                {
                    SatteliteInfo sat = _sattelites[idx];
                    // A 2 pixel inset on each side separates rows; for the second row at hItem 20
                    // this gives y 22 and height 16.
                    backRect = new Rectangle(2, (idx * hItem) + 2, rt.Width - 4, hItem - 4);
                    // Clearing the shared bar bitmap on each pass keeps the previous satellite's
                    // bar from showing through.
                    snrGraph.FillRectangle(backBrush, new Rectangle(0, 0, 100, hItem));
                    // Green is used for satellites whose Fixed flag is set, red for the rest.
                    if (sat.Fixed)
                    {
                        snrGraph.DrawImage(greenGradient, new Rectangle(0, 0, sat.SNR, hItem), new Rectangle(0, 0, 2, 1), GraphicsUnit.Pixel);
                    }
                    else
                    {
                        snrGraph.DrawImage(redGradient, new Rectangle(0,0,sat.SNR,hItem), new Rectangle(0,0,2,1), GraphicsUnit.Pixel);
                    }
                    finalGraph.DrawImage(snrBitmap, backRect, new Rectangle(0, 0, 100, hItem), GraphicsUnit.Pixel);
                    finalGraph.DrawRectangle(linePen, backRect);
                    // Shrinking the text box by 10 pixels keeps the right-aligned label off the
                    // row border.
                    Rectangle fr = new Rectangle(backRect.Left, backRect.Top, backRect.Width - 10, backRect.Height);
                    finalGraph.DrawString(String.Format("PRN:{0} SNR:{1}", sat.PRN, sat.SNR), fnt, fontBrush, fr, fmt);
                }
                e.Graphics.DrawImage(finalBitmap, rt, rt, GraphicsUnit.Pixel);
                snrGraph.Dispose();
                snrBitmap.Dispose();
                finalGraph.Dispose();
                finalBitmap.Dispose();
                redGradient.Dispose();
                greenGradient.Dispose();
                fmt.Dispose();
                fnt.Dispose();
            }
            else
            {
                e.Graphics.FillRectangle(backBrush, rt);
                StringFormat fmt = new StringFormat();
                fmt.Alignment = StringAlignment.Center;
                fmt.LineAlignment = StringAlignment.Center;
                int fontSize = 15;
                Font fnt = new Font("Tahoma", fontSize, FontStyle.Regular);
                e.Graphics.DrawString("No visible sattelites", fnt, fontNoFix, rt, fmt);
                fmt.Dispose();
                fnt.Dispose();
            }
            // The outer border is drawn in both branches, one pixel inside the client area so its
            // right and bottom edges are not clipped.
            e.Graphics.DrawRectangle(linePen, new Rectangle(0, 0, rt.Width - 1, rt.Height - 1));
            backBrush.Dispose();
            fontNoFix.Dispose();
            fontFix.Dispose();
            fontBrush.Dispose();
            linePen.Dispose();
        }
    }
}
