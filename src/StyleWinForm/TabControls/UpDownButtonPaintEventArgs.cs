using System.Drawing;
using System.Windows.Forms;

namespace StyleWinForm.TabControls
{
    /// <summary>
    /// Paint data for the up-down buttons of a tab strip.
    /// </summary>
    public class UpDownButtonPaintEventArgs : PaintEventArgs
    {
        public UpDownButtonPaintEventArgs(Graphics graphics, Rectangle clipRect)
            : base(graphics, clipRect)
        {
        }
    }
}
