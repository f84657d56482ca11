// Stand-in for the DevComponents DotNetBar controls that frmBrowser uses: its form base and its
// menu bar, built on the Windows Forms menu strip (Bar a MenuStrip, ButtonItem a menu item).
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        Metro
    }

    public class Office2007Form : Form
    {
    }

    public class BaseItem : ToolStripMenuItem
    {
    }

    public class ButtonItem : BaseItem
    {
        public ToolStripItemCollection SubItems
        {
            get { return DropDownItems; }
        }

        /// <summary>
        /// Whether a separator goes before the item in its menu.
        /// </summary>
        public bool BeginGroup { get; set; }
    }

    public class Bar : MenuStrip, ISupportInitialize
    {
        public bool AntiAlias { get; set; }
        public bool MenuBar { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
