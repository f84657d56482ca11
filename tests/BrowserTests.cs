/*
 * Drives the browser window's menu and its close paths. Item walks a menu by an index path, which
 * lets the zoom test reach the five zoom entries and the File menu's close entry. The last test
 * calls the page-loaded handler directly.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ScmClient.Tests
{
    public class BrowserTests
    {
        static ToolStripMenuItem Item(frmBrowser form, params int[] path)
        {
            // The first index picks from bar1's top-level items and the rest go down the drop-down
            // lists. A separator or other non-menu item on the path makes the cast throw
            // InvalidCastException.
            ToolStripMenuItem item = (ToolStripMenuItem)form.bar1.Items[path[0]];
            foreach (int index in path.Skip(1))
            {
                item = (ToolStripMenuItem)item.DropDownItems[index];
            }
            return item;
        }

        [Fact]
        public void ZoomEntriesKeepOneCheckedAndCloseClosesTheWindow()
        {
            frmBrowser form = new frmBrowser("about:blank");
            form.Show();
            Assert.Equal("文件(&F)", Item(form, 0).Text);
            Assert.Equal(5, Item(form, 1, 0).DropDownItems.Count);
            Item(form, 1, 0, 0).PerformClick();
            Item(form, 1, 0, 3).PerformClick();
            // After clicking the first zoom entry and then the fourth, only the fourth is checked.
            Assert.Equal(new[] { false, false, false, true, false }, Item(form, 1, 0).DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            Item(form, 0, 4).PerformClick();
            Assert.True(form.IsDisposed);

            form = new frmBrowser("about:blank", false, 300, 400);
            form.Show();
            form.CloseByScript();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void DownloadWindowClosesWhenItsPageHasLoaded()
        {
            // Mono's WebBrowser raises no DocumentCompleted, so the form's handler is called as
            // the browser would call it.
            frmBrowser form = new frmBrowser("about:blank", true, (IWin32Window)null);
            typeof(frmBrowser).GetMethod("webBrowser1_DocumentCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form.webBrowser1, new WebBrowserDocumentCompletedEventArgs(new Uri("about:blank")) });
            Assert.True(form.IsDisposed);
        }
    }
}
