using System.Windows.Forms;

namespace ScmClient
{
    /// <summary>
    /// The library control whose logger the product forms and the selection page share.
    /// </summary>
    public class BusControl : UserControl
    {
    }
}
