/*
 * Tests JalneDex, the browser-hosted selection page, through its JavaScript bridge. Page places a
 * new instance on a host form and shows it. Bridge fetches the event object registered under
 * JalneDex in CefHelper.JsEventDic, and calling its methods stands for clicks in the page. The
 * checks read the scripts recorded on the main frame, the events and products the page raises, and
 * the global login state. Xml is a product template whose {0} is the quantity.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScmClient.Components;
using ScmClient.Components.OtherUserControl;
using Utils.cef;
using Velnera.Common;
using Xilium.CefGlue;
using Xilium.CefGlue.WindowsForms;
using Xunit;

namespace ScmClient.Tests
{
    public class SelectionPageTests : IDisposable
    {
        const string Xml = "<Product><F_Name>断路器</F_Name><F_Model>NM1</F_Model><F_Manufacturer_Name>正泰</F_Manufacturer_Name><F_Price>200</F_Price><F_Number>{0}</F_Number></Product>";

        readonly Form host = new Form();

        public void Dispose()
        {
            host.Dispose();
            // LoginInfoByOther is static, and clearing it keeps a host login from reaching the
            // next test.
            GlobalDefines.LoginInfoByOther = null;
        }

        JalneDex Page(string dx2Url)
        {
            // The fourth argument carries a quote, so the login script's escaping can be checked.
            JalneDex page = new JalneDex("acme", "admin", "pw", "a'b", false, false, dx2Url);
            host.Controls.Add(page);
            host.Show();
            return page;
        }

        static CefBrowser Browser(JalneDex page)
        {
            return page.Controls.OfType<CefWebBrowser>().Single().Browser;
        }

        static CefFrame MainFrame(JalneDex page)
        {
            return Browser(page).GetMainFrame();
        }

        static JalneDex.JsEvent Bridge
        {
            get { return (JalneDex.JsEvent)CefHelper.JsEventDic["JalneDex"]; }
        }

        [Fact]
        public void ConstructionBindsTheBridgeAndTheMainPageStartsTheSelectionPage()
        {
            // It is cleared first so the assertion shows that construction sets it.
            GlobalDefine.m_IsOnline = false;
            JalneDex page = Page("");
            Assert.Same(page, Bridge.JalneDex);
            Assert.Same(page, Bridge.form);
            // An empty page address falls back to ConfigCache.Dx2Url.
            Assert.Equal(ConfigCache.Dx2Url, Bridge.Url);
            Assert.True(GlobalDefine.m_IsOnline);
            Assert.True(File.Exists(MainFrame(page).Url));
            // The main page gets exactly one script, which binds the bridge as MainFrameEvent and
            // navigates.
            Assert.Equal(new[] { "MainFrameEvent = JalneDex;navigate();" }, MainFrame(page).Scripts);
        }

        [Fact]
        public void LoadOfTheSelectionPageBindsItsButtonsAndLogsTheUserIn()
        {
            string dx2 = Path.GetTempFileName();
            try
            {
                JalneDex page = Page(dx2);
                CefFrame main = MainFrame(page);
                // Loading the page address in a frame adds two scripts: one wiring six buttons to
                // ResponseClick, and the login call with the quote escaped.
                new CefFrame(Browser(page)).LoadUrl(dx2);
                Assert.Equal(3, main.Scripts.Count);
                Assert.Equal(6, main.Scripts[1].Split(new[] { "JalneDex.ResponseClick('" }, StringSplitOptions.None).Length - 1);
                Assert.Equal("frame1.contentWindow.exwinnerLogin('a\\'b');", main.Scripts[2]);
                // Any other address only tells the page that a frame loaded.
                new CefFrame(Browser(page)).LoadUrl(dx2 + ".missing");
                Assert.Equal("frameLoaded();", main.Scripts.Last());
            }
            finally
            {
                File.Delete(dx2);
            }
        }

        [Fact]
        public void PageClicksRaiseTheirEventsWithTheProduct()
        {
            JalneDex page = Page("");
            int inserted = 0, replaced = 0;
            page.InsertExWinnerClick += delegate { inserted++; };
            page.ReplaceExWinnerClick += delegate { replaced++; };
            // Action names are matched without regard to case, as the lower-case calls below show.
            Bridge.ResponseClick("InsertExWinner", string.Format(Xml, "5"));
            Assert.Equal(1, inserted);
            Assert.Equal("NM1", page.CurrentProductDto.F_Model);
            Assert.Equal(200.0, page.CurrentProductDto.F_Price);
            // Fields missing from the XML get defaults: unit 台, purchase discount 1 and price
            // detail 1.
            Assert.Equal("台", page.CurrentProductDto.F_Unit);
            Assert.Equal(1.0, page.CurrentProductDto.F_Purchase_Discount);
            Assert.Equal("1", page.CurrentProductDto.F_PriceDetail);
            Assert.Equal(5, page.CurrentProductNum);
            // A quantity that is not a number falls back to 1.
            Bridge.ResponseClick("replaceexwinner", string.Format(Xml, "abc"));
            Assert.Equal(1, replaced);
            Assert.Equal(1, page.CurrentProductNum);
            Bridge.ResponseClick("insertexwinner", "");
            Bridge.ResponseClick("insertexwinner", "<Product>");
            // Empty or malformed XML raises no event.
            Assert.Equal(1, inserted);
        }

        [Fact]
        public void InsertBomAddsTheProductForManagersOnly()
        {
            JalneDex page = Page("");
            Ui.Login("acme", "jack");
            // jack is an ordinary member of acme, so the insert is refused and nothing is stored.
            Assert.Equal(new[] { "普通用户没有权限入库！" }, Ui.Answering("确定", () => Bridge.ResponseClick("insertbom", string.Format(Xml, "1"))));
            Assert.Equal(0, ProductTests.Stored(GlobalDefine.m_DataLayer, "断路器", "NM1", "正泰").Count);

            DataLayer2 store = Ui.Login("acme", "admin");
            Assert.Equal(new[] { "元件名称为空、不允许入库！" }, Ui.Answering("确定", () => Bridge.ResponseClick("insertbom", "<Product><F_Model>NM1</F_Model></Product>")));
            Assert.Equal(new[] { "入库成功！" }, Ui.Answering("确定", () => Bridge.ResponseClick("insertbom", string.Format(Xml, "1"))));
            // Products inserted from the page carry data-source type 2, while those from
            // AddFactoryProduct below carry type 1.
            Assert.Equal("2", ProductTests.Stored(store, "断路器", "NM1", "正泰")[0]["F_DataSourcesType"]);

            Assert.True(page.AddFactoryProduct(ProductTests.Product("NM2", "1")));
            Assert.Equal("1", ProductTests.Stored(store, "断路器", "NM2", "正泰")[0]["F_DataSourcesType"]);
        }

        [Fact]
        public void LoginByTheHostOrTheGivenUserNeedsNoDialogAndAFailedOneOpensIt()
        {
            JalneDex page = Page("");
            GlobalDefines.LoginInfoByOther = "acme|admin|pw";
            // A tenant|user|password string from the host logs in without any dialog.
            Assert.Equal(DialogResult.OK, page.DisplayLoginForm());
            Assert.True(page.m_DataLayer.CurrentFactoryDTO.IsAdminLogin);

            int dialogs = 0;
            // Counts and cancels each login form opened while the wrapped call runs.
            Action<Form> cancelLogin = form =>
            {
                if (form is frmLogin)
                {
                    dialogs++;
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            // An empty user and password fail, so the dialog opens once and its Cancel is
            // returned.
            GlobalDefines.LoginInfoByOther = "acme||";
            Ui.WhileOpen(cancelLogin, () => Assert.Equal(DialogResult.Cancel, page.DisplayLoginForm()));
            Assert.Equal(1, dialogs);

            GlobalDefines.LoginInfoByOther = null;
            // Valid credentials switch the user without a dialog, while empty ones open it, and
            // cancelling leaves the page showing.
            Ui.WhileOpen(cancelLogin, () => page.SwitchUser("", "jack", "pw", "j"));
            Assert.Equal("jack", page.m_DataLayer.CurrentMemberDTO.F_NickName);
            Assert.Equal(1, dialogs);
            Ui.WhileOpen(cancelLogin, () => page.SwitchUser("", "", "", ""));
            Assert.Equal(2, dialogs);
            Assert.True(page.Visible);
        }

        [Fact]
        public void QueryIsSentEscapedAndClearCacheReloads()
        {
            JalneDex page = Page("");
            CefFrame main = MainFrame(page);
            page.QueryDx2ByExWinner("a'b\\c");
            // Quotes and backslashes are escaped before the text enters the script, so a'b\c
            // becomes a\'b\\c.
            Assert.Equal("frame1.contentWindow.QueryDx2ByExWinner('a\\'b\\\\c');", main.Scripts.Last());
            // Clearing the cache reruns the main page's navigate script.
            Bridge.ClearCache();
            Assert.Equal("MainFrameEvent = JalneDex;navigate();", main.Scripts.Last());
        }
    }
}
