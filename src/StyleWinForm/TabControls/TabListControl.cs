/*
 * Declares a paint-event delegate for up-down buttons and a three-value result status enum used
 * for returned outcomes.
 */
using System.Windows.Forms;

namespace StyleWinForm.TabControls 
{
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);
}
namespace ScmClient.Components
{
    /// <summary>
    /// ResultStatus:返回状态
    /// </summary>
    public enum ResultStatus
    {
        Success = 0,
        Failure = 1,
        Retry = 2
    }

}
