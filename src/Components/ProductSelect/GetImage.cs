/*
 * Renders a text string into a new bitmap for use as a control image. Each method measures the
 * text with a throwaway control's Graphics, then draws a background and the text onto a first
 * bitmap. The background is resource end caps, a flat fill, or an optional capsule. It then copies
 * that bitmap onto a second one enlarged by margins and returns it. The methods share no state,
 * dispose the intermediate bitmap themselves and leave the returned image to the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ScmClient.Components.ProductSelect
{
    public class GetImage
    {
        public static Image GetLabelItemImage (string text, Font font, Color textColor)
        {
            // The copy is built from only the name and size, so any bold or italic style on the
            // passed font is not used for measuring or drawing.
            using (Font font2 = new Font(font.Name, font.Size))
            {
                int textWidth = 0, textHeight = 0, paddingTop = 0, paddingBottom = 0, paddingLeft = 0, paddingRight = 0, marginTop = 0, marginBottom = 0, marginLeft = 10, marginRight = 0;

                // The temporary control exists only to obtain a Graphics for MeasureString, and it
                // is disposed before any drawing starts.
                using (Control control = new Control())
                using (Graphics g = control.CreateGraphics())
                {

                    SizeF size = g.MeasureString(text, font2);
                    // Widths are rounded up so the text is never clipped, e.g. 57.3 becomes 58.
                    textWidth = (int)Math.Ceiling(size.Width);

                    textHeight = (int)Math.Ceiling(g.MeasureString(text, font2).Height);
                }
                int height = textHeight + paddingTop + paddingBottom;
                // Each end cap is scaled to the image height with its aspect ratio kept, so a 20x40
                // cap at a height of 20 becomes 10 px wide.
                int leftWidth = (int)Math.Round(ScmClient.Properties.Resources.left.Width * height * 1.0f / ScmClient.Properties.Resources.left.Height, 0);
                int rightWidth = (int)Math.Round(ScmClient.Properties.Resources.right2.Width * height * 1.0f / ScmClient.Properties.Resources.right2.Height, 0);
                // With all padding zero, the width is left cap + text + right cap, and the height
                // is the text height.
                Bitmap bitmap1 = new Bitmap(leftWidth + paddingLeft + paddingRight + textWidth + rightWidth, height);

                using (Graphics G = Graphics.FromImage(bitmap1))
                {
                    // The three slices are laid side by side: the left cap, then the middle image
                    // stretched across the text width, then the right cap.
                    G.DrawImage(ScmClient.Properties.Resources.left, new Rectangle(0, 0, leftWidth,bitmap1.Height));
                    G.DrawImage(ScmClient.Properties.Resources.middle, new Rectangle(leftWidth, 0,paddingLeft + paddingRight + textWidth, bitmap1.Height));
                    G.DrawImage(ScmClient.Properties.Resources.right2, new Rectangle(leftWidth + paddingLeft + paddingRight + textWidth, 0, rightWidth, bitmap1.Height));
                    using (Brush brush1 = new SolidBrush(textColor))
                    {
                        // The text starts right after the left cap, so it sits on the stretched
                        // middle slice.
                        G.DrawString(text, font2, brush1, leftWidth + paddingLeft, paddingTop);
                    }
                }

                // The result is copied onto a larger bitmap with a left margin of 10, shifting the
                // image 10 px right. The margin stays transparent, so a 100 px image becomes 110 px.
                Bitmap bitmap2 = new Bitmap(bitmap1.Width + marginLeft + marginRight, bitmap1.Height + marginTop + marginBottom);
                using (Graphics G = Graphics.FromImage(bitmap2))
                {
                    G.DrawImage(bitmap1, new Point(marginLeft, marginTop));
                }
                // The first bitmap has been copied into the second, so only the returned bitmap
                // stays alive.
                bitmap1.Dispose();

                return bitmap2;
            }
        }

        /// <summary>
        /// Draws the text on a solid backColor rectangle that fits the text exactly, then shifts it
        /// 10 px right on a transparent margin, as the label image does.
        /// </summary>
        public static Image GetMyRadioButtonImage(string text, Font font, Color textColor, Color backColor)
        {
            using (Font font2 = new Font(font.Name, font.Size))
            {
                int textWidth = 0, textHeight = 0, paddingTop = 0, paddingBottom = 0, paddingLeft = 0, paddingRight = 0, marginTop = 0, marginBottom = 0, marginLeft = 10, marginRight = 0;
             
                using (Control control = new Control())
                using (Graphics g = control.CreateGraphics())
                {
                     
                    SizeF size = g.MeasureString(text, font2);
                    textWidth=(int)Math.Ceiling(size.Width);

                    textHeight = (int)Math.Ceiling(g.MeasureString(text,font2).Height);
                }

                Bitmap bitmap1 = new Bitmap(paddingLeft + paddingRight + textWidth, textHeight + paddingTop + paddingBottom);
                using (Graphics G = Graphics.FromImage(bitmap1))
                {
                    // The backColor fill covers only the first bitmap, so the 10 px margin of the
                    // returned image stays transparent.
                    G.Clear(backColor);
                    using (Brush brush1 = new SolidBrush(textColor))
                    {
                        G.DrawString(text, font2, brush1, paddingLeft, paddingTop);
                    }
                }

                Bitmap bitmap2 = new Bitmap(bitmap1.Width + marginLeft + marginRight, bitmap1.Height + marginTop + marginBottom);
                using (Graphics G = Graphics.FromImage(bitmap2))
                {
                    G.DrawImage(bitmap1, new Point(marginLeft, marginTop));
                }
                bitmap1.Dispose();

                return bitmap2;
            }
        }

        public static Image GetTabControlImage(string text, Font font, Color textColor, Color backColor, bool isDrowEllipse)
        {
            using (Font font2 = new Font(font.Name, font.Size))
            {
                // The text gets 10 px of padding left and right and 3 px top and bottom, and the
                // image gets a further 3 px of transparent margin above and below.
                int textWidth = 0, textHeight = 0, paddingTop = 3, paddingBottom = 3, paddingLeft = 10, paddingRight = 10, marginTop = 3, marginBottom = 3, marginLeft = 0, marginRight = 0;

                using (Control control = new Control())
                using (Graphics g = control.CreateGraphics())
                {

                    SizeF size = g.MeasureString(text, font2);
                    textWidth = (int)Math.Ceiling(size.Width);

                    textHeight = (int)Math.Ceiling(g.MeasureString(text, font2).Height);
                }

                // For example, text measuring 40x15 gives a 60x21 first bitmap and a 60x27 result.
                Bitmap bitmap1 = new Bitmap(paddingLeft + paddingRight + textWidth, textHeight + paddingTop + paddingBottom);
                using (Graphics G = Graphics.FromImage(bitmap1))
                {
                    // Anti-aliasing smooths the curved capsule edges. When isDrowEllipse is false,
                    // only the text is drawn on a transparent background.
                    G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    if (isDrowEllipse)
                    {
                        using (Brush backBrush = new SolidBrush(backColor))
                        {
                            // The capsule is two circles with a diameter equal to the height,
                            // joined by a rectangle from height/2 with width minus height. For
                            // 60x21, the circles sit at x 0 and 39, and the rectangle spans 10.5
                            // to 49.5, meeting both circle centres.
                            G.FillEllipse(backBrush, 0, 0, bitmap1.Height, bitmap1.Height);
                            G.FillRectangle(backBrush, bitmap1.Height / 2f, 0, bitmap1.Width - bitmap1.Height, bitmap1.Height);
                            G.FillEllipse(backBrush, bitmap1.Width - bitmap1.Height, 0, bitmap1.Height, bitmap1.Height);
                        }
                    }

                    using (Brush brush1 = new SolidBrush(textColor))
                    {
                        G.DrawString(text, font2, brush1, paddingLeft, paddingTop);
                    }
                }

                Bitmap bitmap2 = new Bitmap(bitmap1.Width + marginLeft + marginRight, bitmap1.Height + marginTop + marginBottom);
                using (Graphics G = Graphics.FromImage(bitmap2))
                {
                    // The first bitmap is placed 3 px down, leaving equal transparent strips above
                    // and below.
                    G.DrawImage(bitmap1, new Point(marginLeft, marginTop));
                }               
                bitmap1.Dispose();

                return bitmap2;
            }
        }
    }
}
