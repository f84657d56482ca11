using System;
using System.Windows.Forms;
using System.Drawing;

namespace ScmClient.Components.ProductSelect
{
    public class GetImage
    {
        public static Image GetLabelItemImage (string text, Font font, Color textColor)
        {
            // Only the name and size are copied, so the text is always drawn in the regular style.
            using (Font font2 = new Font(font.Name, font.Size))
            {
                int m = 0, s = 0, x = 0, y = 0, _as = 0, by = 0, _do = 0, dr = 0, ds = 10, dt = 0;

                using (Control control = new Control())
                using (Graphics g = control.CreateGraphics())
                {

                    SizeF size = g.MeasureString(text, font2);
                    // The width is rounded up so the text is not clipped.
                    m = (int)Math.Ceiling(size.Width);

                    s = (int)Math.Ceiling(g.MeasureString(text, font2).Height);
                }
                int n = s + x + y;
                // Each end cap is scaled to height n with its aspect ratio kept, so a 20x40 cap at
                // n = 20 becomes 10 px wide.
                int v = (int)Math.Round(ScmClient.Properties.Resources.left.Width * n * 1.0f / ScmClient.Properties.Resources.left.Height, 0);
                int w = (int)Math.Round(ScmClient.Properties.Resources.right2.Width * n * 1.0f / ScmClient.Properties.Resources.right2.Height, 0);
                // The width is the left cap, then the text run, then the right cap. The middle
                // image is stretched to fill the text run.
                Bitmap bitmap1 = new Bitmap(v + _as + by + m + w, n);

                using (Graphics G = Graphics.FromImage(bitmap1))
                {
                    G.DrawImage(ScmClient.Properties.Resources.left, new Rectangle(0, 0, v,bitmap1.Height));
                    G.DrawImage(ScmClient.Properties.Resources.middle, new Rectangle(v, 0,_as + by + m, bitmap1.Height));
                    G.DrawImage(ScmClient.Properties.Resources.right2, new Rectangle(v + _as + by + m, 0, w, bitmap1.Height));
                    using (Brush brush1 = new SolidBrush(textColor))
                    {
                        G.DrawString(text, font2, brush1, v + _as, x);
                    }
                }

                // The result is copied onto a larger bitmap with ds = 10, shifting the image 10 px
                // right. The margin stays transparent, so a 100 px image becomes 110 px.
                Bitmap bitmap2 = new Bitmap(bitmap1.Width + ds + dt, bitmap1.Height + _do + dr);
                using (Graphics G = Graphics.FromImage(bitmap2))
                {
                    G.DrawImage(bitmap1, new Point(ds, _do));
                }
                bitmap1.Dispose();

                Image contextMenuStripImage = bitmap2;

                return contextMenuStripImage;
            }
        }

        public static Image GetMyRadioButtonImage(string text, Font font, Color textColor, Color backColor)
        {
            using (Font font2 = new Font(font.Name, font.Size))
            {
                int m = 0, s = 0, x = 0, y = 0, _as = 0, by = 0, _do = 0, dr = 0, ds = 10, dt = 0;
             
                using (Control control = new Control())
                using (Graphics g = control.CreateGraphics())
                {
                     
                    SizeF size = g.MeasureString(text, font2);
                    m=(int)Math.Ceiling(size.Width);

                    s = (int)Math.Ceiling(g.MeasureString(text,font2).Height);
                }

                Bitmap bitmap1 = new Bitmap(_as + by + m, s + x + y);
                using (Graphics G = Graphics.FromImage(bitmap1))
                {
                    G.Clear(backColor);
                    using (Brush brush1 = new SolidBrush(textColor))
                    {
                        G.DrawString(text, font2, brush1, _as, x);
                    }
                }

                Bitmap bitmap2 = new Bitmap(bitmap1.Width + ds + dt, bitmap1.Height + _do + dr);
                using (Graphics G = Graphics.FromImage(bitmap2))
                {
                    G.DrawImage(bitmap1, new Point(ds, _do));
                }
                bitmap1.Dispose();

                Image contextMenuStripImage = bitmap2;

                return contextMenuStripImage;
            }
        }

        public static Image GetTabControlImage(string text, Font font, Color textColor, Color backColor, bool isDrowEllipse)
        {
            using (Font font2 = new Font(font.Name, font.Size))
            {
                // The text gets 10 px of padding left and right and 3 px top and bottom. The outer
                // bitmap adds 3 px more above and below.
                int m = 0, s = 0, x = 3, y = 3, _as = 10, by = 10, _do = 3, dr = 3, ds = 0, dt = 0;

                using (Control control = new Control())
                using (Graphics g = control.CreateGraphics())
                {

                    SizeF size = g.MeasureString(text, font2);
                    m = (int)Math.Ceiling(size.Width);

                    s = (int)Math.Ceiling(g.MeasureString(text, font2).Height);
                }

                Bitmap bitmap1 = new Bitmap(_as + by + m, s + x + y);
                using (Graphics G = Graphics.FromImage(bitmap1))
                {
                    G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    // When false, only the text is drawn and the background stays transparent.
                    if (isDrowEllipse)
                    {
                        // The pill is two circles whose diameter is the bitmap height, joined by a
                        // rectangle from h/2 to width - h/2. For example, with width 80 and height
                        // 24, the rectangle starts at 12 and is 56 wide.
                        using (Brush backBrush = new SolidBrush(backColor))
                        {
                            G.FillEllipse(backBrush, 0, 0, bitmap1.Height, bitmap1.Height);
                            G.FillRectangle(backBrush, bitmap1.Height / 2f, 0, bitmap1.Width - bitmap1.Height, bitmap1.Height);
                            G.FillEllipse(backBrush, bitmap1.Width - bitmap1.Height, 0, bitmap1.Height, bitmap1.Height);
                        }
                    }

                    using (Brush brush1 = new SolidBrush(textColor))
                    {
                        G.DrawString(text, font2, brush1, _as, x);
                    }
                }

                Bitmap bitmap2 = new Bitmap(bitmap1.Width + ds + dt, bitmap1.Height + _do + dr);
                using (Graphics G = Graphics.FromImage(bitmap2))
                {
                    G.DrawImage(bitmap1, new Point(ds, _do));
                }               
                bitmap1.Dispose();

                Image contextMenuStripImage = bitmap2;

                return contextMenuStripImage;
            }
        }
    }
}
