/*
 * A WinForms control that hosts a CEF browser for picking products and hands the chosen product to
 * its host. It first loads the local page Common/MainFrame2.html, then runs that page's navigate()
 * script. When the frame at _dx2Url loads with status 200, it binds click handlers in frame1.
 * Those handlers call back ResponseClick with an XML product string. SetProductInfo parses that
 * string into the shared _factoryProductDto and _number fields. ResponseClick then raises
 * InsertExWinnerClick or ReplaceExWinnerClick, or saves the product to the library.
 * DisplayLoginForm and SwitchUser log in from external info or the stored credentials, and fall
 * back to a login dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Velnera.Common;
using SCM.Core.DTO;
using Velnera.Utils;
using System.Xml;
using System.IO;
using Utils.cef;
using Xilium.CefGlue;
using Xilium.CefGlue.WindowsForms;



namespace ScmClient.Components.OtherUserControl
{
    public partial class JalneDex : UserControl
    {
        #region 私有变量

        string _useType;
        /// <summary>
        /// Address of the selection page. It comes from the constructor argument or
        /// ConfigCache.Dx2Url. LoadEnd compares it case-insensitively with each loaded frame URL to
        /// decide when to bind the click handlers.
        /// </summary>
        string _dx2Url;
        /// <summary>
        /// Product built by the last SetProductInfo call that parsed its XML. It is null when that
        /// XML had no Product root. The insert and replace event handlers read it through
        /// CurrentProductDto.
        /// </summary>
        FactoryProductDTO _factoryProductDto;
        /// <summary>
        /// Quantity taken from F_Number. SetProductInfo resets it to 1 and never leaves it below 1.
        /// </summary>
        int _number;
        private string _TenantName = "";
        private string _UserName = "";
        private string _Password = "";
        private string _UserCode = "";
        /// <summary>
        /// Frame of MainFrame2.html, captured in LoadEnd. ExecuteJavascript targets it and uses the
        /// browser's main frame until it is set.
        /// </summary>
        private CefFrame _frame;
        private CefWebBrowser webBrowser;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(BusControl));

        #endregion

        #region 公开的事件
        /// <summary>
        /// 加入表格，插入新选型，点击事件
        /// </summary>
        /// 
        [Category("操作"),
        Browsable(true),
        Description("加入元件至excel表格事件。")]
        public event EventHandler InsertExWinnerClick;
        /// <summary>
        /// 加入表格，替换元件，点击事件
        /// </summary>
        [Category("操作"),
        Browsable(true),
        Description("加入表格元件替换事件。")]
        public event EventHandler ReplaceExWinnerClick;
        /// <summary>
        /// 事件触发。首次加载完成时。
        /// </summary>
        public event EventHandler onFirstLoad;

        #endregion

        #region 共享内存

        #region 属性

        /// <summary>
        /// The four credential properties only read and write their fields. Setting them does not
        /// log in; DisplayLoginForm reads the fields, and SwitchUser calls it.
        /// </summary>
        public string TenantName
        {
            get { return _TenantName; }
            set { _TenantName = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public string UserCode
        {
            get { return _UserCode; }
            set { _UserCode = value; }
        }

        

        /// <summary>
        /// 当前DTO
        /// </summary>
        public FactoryProductDTO CurrentProductDto
        {
            // Null until a Product element has been parsed. Handlers should read it inside the
            // insert or replace event, because the next ResponseClick overwrites it.
            get { return this._factoryProductDto; }
        }
        /// <summary>
        /// 当前数量
        /// </summary>
        public int CurrentProductNum
        {
            get { return this._number; }
        }

        #endregion

        

        #region  显示登录窗口

        /// <summary>
        /// 显示登录框
        /// </summary>
        /// <returns></returns>
        public DialogResult DisplayLoginForm()
        {
            //优先使用ScmClient提供的登陆方式
            if (!string.IsNullOrEmpty(GlobalDefines.LoginInfoByOther))
            {
                // A non-empty external login string takes priority over the stored credentials. If
                // that login fails, the interactive dialog's result is returned instead of OK.
                var result = m_DataLayer.OtherLogin(GlobalDefines.LoginInfoByOther);
                if (result != DataLayerResult.Success)
                {
                    using (var frm = new frmLogin())
                    {
                        frm.Activate();
                        var frmResult = frm.ShowDialog();
                        return frmResult;
                    }
                }
                return DialogResult.OK;
            }
            else if (!string.IsNullOrEmpty(_UserName) && !string.IsNullOrEmpty(_Password))
            {
                // Used only when both user name and password are non-empty. Any result other than
                // Success opens the login dialog.
                var result = m_DataLayer.NewLogin(_TenantName, _UserName, _Password, 10000);
                if (result != DataLayerResult.Success)
                {
                    using (var frm = new frmLogin())
                    {
                        frm.Activate();
                        var frmResult = frm.ShowDialog();
                        return frmResult;
                    }
                }
                return DialogResult.OK;
            }
            // Reached when there is no external login info and the user name or password is empty.
            // The dialog is always shown here.
            using (var form = new frmLogin())
            {
                form.Activate();
                var frmresult = form.ShowDialog();
                return frmresult;
            }
        }

        #endregion

        #endregion
        /// <summary>
        /// The field initializer keeps whatever GlobalDefine.m_DataLayer holds when the control is
        /// built. DisplayLoginForm uses this field, while ResponseClick and AddFactoryProduct read
        /// GlobalDefine.m_DataLayer each time.
        /// </summary>
        public DataLayer2 m_DataLayer = GlobalDefine.m_DataLayer;

        /// <summary>
        /// Stores the credentials and resolves _dx2Url before building the browser. It then points
        /// the shared JsEvent under the key "JalneDex" in CefHelper.JsEventDic at this instance.
        /// That entry must already exist as a JsEvent. Because the bridge is shared, a later
        /// instance replaces these references.
        /// </summary>
        public JalneDex(string tenantName, string userName, string password, string userCode, bool useAutoComplete, bool IsCadPort,string dx2Url)
        {
            if (GlobalDefines.IsUseDoubleBuffer)
            {
                // Set before InitializeComponent so the style is in place before the control first
                // paints.
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            }

            InitializeComponent();
            _TenantName = tenantName;
            _UserName = userName;
            _Password = password;
            _UserCode = userCode;
            // 把窗口设置为可见
            this.Visible = true; // 把窗口设置为可见
            GlobalDefine.m_IsOnline = true;
            
            // A null or empty argument falls back to the configured address.
            if (string.IsNullOrEmpty(dx2Url))
            {
                _dx2Url = ConfigCache.Dx2Url;
            }
            else
            {
                _dx2Url = dx2Url;
            }
            

           
            webBrowser = new CefWebBrowser();
            // The browser starts on a local page in the application base directory. The selection
            // page is loaded later by that page's navigate().
            webBrowser.StartUrl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Common/MainFrame2.html");
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.LoadEnd += webBrowser_LoadEnd;
            webBrowser.LoadError += (sender, e) =>
            {
                // A failed load still calls the page's frameLoaded(), so page-side logic keeps
                // going after an error.
                ExecuteJavascript("frameLoaded();");
            };
            this.Controls.Add(webBrowser);




            (CefHelper.JsEventDic["JalneDex"] as JsEvent).JalneDex = this;
            (CefHelper.JsEventDic["JalneDex"] as JsEvent).form = this;
            (CefHelper.JsEventDic["JalneDex"] as JsEvent).Url = _dx2Url;
        }

        /// <summary>
        /// 重新加载页面
        /// </summary>
        public void ReloadIgnoreCache()
        {
            // Also reached from JsEvent.ClearCache. The reload raises LoadEnd again and re-runs
            // the page setup below.
            webBrowser.Browser.ReloadIgnoreCache();
        }

        /// <summary>
        /// Cleared on the first LoadEnd of any frame, so the focus and onFirstLoad step runs at
        /// most once per control.
        /// </summary>
        bool firstLoad = true;
        //加载完成
        void webBrowser_LoadEnd(object sender, LoadEndEventArgs e)
        {
            //加载的是主页面
            if (Path.GetFileName(e.Frame.Url).ToLower() == "mainframe2.html")
            {
                // The file name is compared case-insensitively; for example,
                // ".../Common/MainFrame2.html" gives "mainframe2.html".
                _frame = e.Frame;

                // Publishes the bridge to the page under the name JalneDex. This must happen before
                // navigate(), because the dx2 handlers call JalneDex.ResponseClick.
                string js = "MainFrameEvent = JalneDex;";
                js += "navigate();";
                ExecuteJavascript(js);
            }
            // Runs on the first LoadEnd of any frame, whether or not it is the main page.
            if (firstLoad)
            {
                firstLoad = false;
                //暂时使用父窗体是否为空来判断是否是在自身运行
                if(this.ParentForm == null &&!webBrowser.Focused)
                {
                    // Only when the control has no parent form and the browser lacks focus. With a
                    // parent form, onFirstLoad never fires, because firstLoad is already false on
                    // later loads.
                    webBrowser.Focus();
                    if (onFirstLoad != null)
                    {
                        onFirstLoad(null, null);
                    }
                }
            }

            //如果选型请求成功
            if (e.HttpStatusCode == 200 && e.Frame.Url.ToLower() == _dx2Url.ToLower())
            {
                // Each of the six buttons in frame1 reads its hidden value element and passes the
                // value to ResponseClick under a fixed id. Each id matches a case in
                // ResponseClick. The handlers are bound only after the selection page itself loads
                // with status 200.
                string script = @" frame1.contentWindow.$('#InsertExcelID').click(function () { "
                    + "    JalneDex.ResponseClick('insertexwinner', frame1.contentWindow.document.getElementById('InsertExcelStrID').value); }); ";

                script += @" frame1.contentWindow.$('#ReplaceExcelID').click(function () { "
                   + "    JalneDex.ResponseClick('replaceexwinner', frame1.contentWindow.document.getElementById('ReplaceExcelStrID').value); }); ";

                script += @" frame1.contentWindow.$('#InsertBomID').click(function () { "
                   + "    JalneDex.ResponseClick('insertbom', frame1.contentWindow.document.getElementById('InsertBomStrID').value); }); ";

                script += @" frame1.contentWindow.$('#InsertMenu').click(function () { "
                   + "    JalneDex.ResponseClick('insertmenu', frame1.contentWindow.document.getElementById('InsertMenuStr').value); }); ";

                script += @" frame1.contentWindow.$('#ReplaceMenu').click(function () { "
                   + "    JalneDex.ResponseClick('replacemenu', frame1.contentWindow.document.getElementById('ReplaceMenuStr').value); }); ";

                script += @" frame1.contentWindow.$('#InsertBomMenu').click(function () { "
                   + "    JalneDex.ResponseClick('insertbommenu', frame1.contentWindow.document.getElementById('InsertBomMenuStr').value); }); ";


                ExecuteJavascript(script);

                // Runs after the handlers are bound, so the page receives the user code once its
                // buttons are wired.
                ExwinnerLogin2Dalritec();
            }
        }

        /// <summary>
        /// 执行js
        /// </summary>
        /// <param name="script"></param>
        private void ExecuteJavascript(string script)
        {
            // Before the main page has loaded, _frame is null and scripts go to the browser's main
            // frame.
            var frame = _frame == null ? webBrowser.Browser.GetMainFrame() : _frame;
            frame.ExecuteJavaScript(script, frame.Url, 0);
        }

        /// <summary>
        /// 关闭控件。
        /// </summary>
        public void Dispose()
        {
            //窗体关闭后，去掉二点的焦点，出现二点窗体顶端的问题
            this.Focus();
            // Dispose(true) runs the designer Dispose, which disposes components and then the base
            // control.
            Dispose(true);
            GC.SuppressFinalize(this);

        }


        #region  切换用户

        /// <summary>
        /// 切换用户，动态切换用户控件。
        /// </summary>
        /// <returns></returns>
        public void SwitchUser(string tenantName, string userName, string password, string userCode)
        {
            // Clearing the external login info means an empty user name skips both login paths in
            // DisplayLoginForm. For example, userName "" fails the credential check, so the dialog
            // is shown.
            if (string.IsNullOrEmpty(userName))
            {
                GlobalDefines.LoginInfoByOther = "";
            }
            _TenantName = tenantName;
            _UserName = userName;
            _Password = password;
            _UserCode = userCode;
            // Only Cancel is acted on here. Any other dialog or login result leaves the control as
            // it is.
            if (DisplayLoginForm() == DialogResult.Cancel)
            {
                this.Visible = true;
                return;
            }
        }

        #endregion

        #region 响应js点击事件

        ///<summary>
        ///响应js点击事件。
        ///</summary>
        public void ResponseClick(string itemId, string productInfo)
        {      
            // Ids are matched case-insensitively; unknown ids do nothing. A null itemId throws
            // before any case is reached.
            switch (itemId.ToLower())
            {
                case "insertexwinner":

                    // The event fires only when parsing succeeds and there is a subscriber.
                    // Application.DoEvents then processes pending window messages after the
                    // handler returns.
                    if (SetProductInfo(productInfo) && InsertExWinnerClick != null)
                    {
                        InsertExWinnerClick(null, null);
                        Application.DoEvents();
                    }
                    break;
                case "replaceexwinner":

                    if (SetProductInfo(productInfo) && ReplaceExWinnerClick != null)
                    {
                        ReplaceExWinnerClick(null, null);
                        Application.DoEvents();
                    }
                    break;
                case "insertbom":

                    try
                    {
                        // Saving needs an admin login or the individual mode flag. Any exception
                        // here, including one from a null CurrentFactoryDTO or a bad number in the
                        // XML, is logged and the click is dropped.
                        if(!GlobalDefine.m_DataLayer.CurrentFactoryDTO.IsAdminLogin &&!GlobalDefines.Is_individual)
                        {
                            MyMessageBox.MessageBoxShowInformation("普通用户没有权限入库！");
                            return;
                        }
                        if (SetProductInfo(productInfo))
                        {
                            // Only the button path rejects an empty name; insertbommenu has no
                            // such check.
                            if (string.IsNullOrEmpty(_factoryProductDto.F_Name))
                            {
                                MyMessageBox.MessageBoxShowInformation("元件名称为空、不允许入库！");
                                return;
                            }
                            // The form is constructed but never shown; only its AddFactoryProduct
                            // is used, with source type "2" already set by SetProductInfo.
                            using (var frmBigTable = new frmFactoryProductInfo(GlobalDefine.m_DataLayer, "new", _factoryProductDto,"2"))
                            {

                                if (frmBigTable.AddFactoryProduct(_factoryProductDto))
                                {
                                    MyMessageBox.MessageBoxShowInformation("入库成功！");
                                }
                                else { MyMessageBox.MessageBoxShowError("入库失败！"); }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(null, ex);
                        return;
                    }
                    break;

                case "insertmenu":

                    // The menu variants raise the same events as the buttons but do not call
                    // Application.DoEvents afterwards.
                    if (SetProductInfo(productInfo))
                    {
                        if (InsertExWinnerClick != null)
                            InsertExWinnerClick(null, null);
                    }

                    break;
                case "replacemenu":

                    if (SetProductInfo(productInfo))
                    {
                        if (ReplaceExWinnerClick != null)
                            ReplaceExWinnerClick(null, null);
                    }

                    break;


                case "insertbommenu":

                    try
                    {
                        // Same permission rule and logging as insertbom.
                        if(!GlobalDefine.m_DataLayer.CurrentFactoryDTO.IsAdminLogin &&!GlobalDefines.Is_individual)
                        {
                            MyMessageBox.MessageBoxShowInformation("普通用户没有权限入库！");
                            return;
                        }
                        if (SetProductInfo(productInfo))
                        {
                            using (var frmBigTable = new frmFactoryProductInfo(GlobalDefine.m_DataLayer, "new", _factoryProductDto,"2"))
                            {

                                if (frmBigTable.AddFactoryProduct(_factoryProductDto))
                                {
                                    MyMessageBox.MessageBoxShowInformation("入库成功！");
                                }
                                else { MyMessageBox.MessageBoxShowError("入库失败！"); }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        log.Error(null, ex);
                        return;
                    }

                    break;
            }
        }
        #endregion


        #region 设置产品信息

        ///<summary>
        ///设置产品信息。
        ///</summary>
        public bool SetProductInfo(string productInfo)
        {

            // An empty string is rejected before parsing. Malformed XML is logged and also returns
            // false.
            if (productInfo == "")
            {
                return false;
            }

            //要加载的数据
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                xmldoc.LoadXml(productInfo);

                if (!xmldoc.HasChildNodes)
                {
                    return false;
                }

            }
            catch (XmlException ex)
            {
                log.Error(null, ex);
                return false;
            }

            // State is reset only after the XML parses, so a malformed string leaves the previous
            // product in place.
            _factoryProductDto = null;
            _number = 1;

            // Matches a root element named Product. For example,
            // <Product><F_Name>A</F_Name><F_Number>3</F_Number></Product> gives name A, unit "台",
            // prices 0, discounts 1, F_PriceDetail "1" and _number 3.
            XmlNode xn = xmldoc.SelectSingleNode("Product");

            if (xn != null)
            {
                _factoryProductDto = new FactoryProductDTO();

                _factoryProductDto.F_Name = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Name"));
                _factoryProductDto.F_Model = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Model"));
                _factoryProductDto.F_Manufacturer_Name = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Manufacturer_Name"));
                _factoryProductDto.F_Unit = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Unit"));
                if (string.IsNullOrEmpty(_factoryProductDto.F_Unit))
                {
                    _factoryProductDto.F_Unit = "台";
                }
                string Price = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Price"));
                // Missing or empty prices become 0. Non-numeric text makes double.Parse throw,
                // using the current culture, and this method does not catch that.
                _factoryProductDto.F_Price = Price == "" ? 0 : double.Parse(Price);
                Price = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Purchase_Price"));
                _factoryProductDto.F_Purchase_Price = Price == "" ? 0 : double.Parse(Price);

                string Discount = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Purchase_Discount"));
                // Missing discounts default to 1, not 0.
                _factoryProductDto.F_Purchase_Discount = Discount == "" ? 1 : double.Parse(Discount);

                Discount = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Quoting_Discount"));
                _factoryProductDto.F_Quoting_Discount = Discount == "" ? 1 : double.Parse(Discount);

                //F_PriceDetail
                _factoryProductDto.F_PriceDetail = this.GetXmlNodeTxt(xn.SelectSingleNode("F_PriceDetail"));
                if (string.IsNullOrEmpty(_factoryProductDto.F_PriceDetail))
                {
                    _factoryProductDto.F_PriceDetail = "1";
                }

                _factoryProductDto.F_Remark = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Remark"));
                _factoryProductDto.F_Other_ID = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Other_ID"));
                _factoryProductDto.F_Dalritec_ID = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Dalritec_ID"));
                _factoryProductDto.F_ProductAppendix = this.GetXmlNodeTxt(xn.SelectSingleNode("F_ProductAppendix"));
                _factoryProductDto.F_ProductAppendix_CustomID = this.GetXmlNodeTxt(xn.SelectSingleNode("F_ProductAppendix_CustomID"));
                // Products parsed from the page get source type "2"; AddFactoryProduct sets "1" on
                // the dto it is given.
                _factoryProductDto.F_DataSourcesType = "2";

                string number = this.GetXmlNodeTxt(xn.SelectSingleNode("F_Number"));

                if (string.IsNullOrEmpty(number))
                {
                    _number = 1;
                }
                else
                {
                    // TryParse leaves 0 on failure, and the check below lifts it to 1. For
                    // example, "abc" gives 0 then 1, "-5" gives 1, and "4" stays 4.
                    int.TryParse(number, out _number);
                    if (_number < 1)
                    {
                        _number = 1;
                    }
                }

                return true;
            }
            return false;
        }

        #endregion

        //取XML元素值
        private string GetXmlNodeTxt(XmlNode xn)
        {
            // A missing element reads as an empty string, which the callers turn into their
            // defaults.
            if (xn != null)
            {
                return xn.InnerText;
            }
            return "";
        }

        /// <summary>
        /// 添加元件到元件库
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public bool AddFactoryProduct(FactoryProductDTO dto)
        {
            // Overwrites the caller's dto source type with "1" before saving, and saves without
            // showing the form.
            dto.F_DataSourcesType = "1";
            using (var frm = new frmFactoryProductInfo(GlobalDefine.m_DataLayer, "new", dto,"1"))
            {

                return frm.AddFactoryProduct(dto);
            }
        }


        #region 元件库界面下方的导航栏
        protected override void DefWndProc(ref Message m)
        {
            // WM_PARENTNOTIFY is the Win32 message a parent window gets when a child window is
            // created, destroyed or clicked.
            const int WM_PARENTNOTIFY = 0x0210;


            if (m.Msg == WM_PARENTNOTIFY)
            {
                //暂时使用父窗体是否为空来判断是否是在自身运行
                if(this.ParentForm == null &&!webBrowser.Focused)
                {
                    webBrowser.Focus();
                }
            }
            base.DefWndProc(ref m);
        }

        #endregion

        #region  在元件库界面中点击查询窗口，则会跳转到dx系统的查询窗口进行查询

        /// <summary>
        /// 在元件库界面中点击查询窗口，则会跳转到dx系统的查询窗口进行查询
        /// </summary>
        /// <param name="key"></param>
        public void QueryDx2ByExWinner(string key)
        {
            try
            {
                webBrowser.Focus();
                // The key is escaped before it goes into the single-quoted JavaScript literal. Any
                // failure, such as frame1 not being ready, is ignored.
                ExecuteJavascript("frame1.contentWindow.QueryDx2ByExWinner('"+ EscapeJsString(key) + "');");
            }
            catch
            {
            }
        }
        
        public void ExwinnerLogin2Dalritec()
        {
            try
            {
                // Sends the stored user code to the page's exwinnerLogin. Errors are ignored, so a
                // page that is not ready simply skips the login.
                ExecuteJavascript("frame1.contentWindow.exwinnerLogin('" + EscapeJsString(_UserCode) + "');");
            }
            catch
            {
            }
        }

        //转义js字符串中的特殊字符
        private static string EscapeJsString(string value)
        {
            // Null or empty values are returned unchanged. String concatenation turns null into
            // "", so the script receives ''.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Backslashes are doubled first so the escapes added afterwards are not doubled again.
            // For example, a'b becomes a\'b and a line break becomes \n.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        #endregion

        /// <summary>
        /// The bridge object exposed to the page. Its JalneDex field is set by the constructor of the
        /// control.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public class JsEvent : MainFrameEvent
        {
            #region js调用的接口
            /// <summary>
            /// GetControl returns this instance, and the two methods below forward to it.
            /// </summary>
            public JalneDex JalneDex;

            public Control GetControl()
            {
                return this.JalneDex;
            }

            #region 响应js点击事件

            ///<summary>
            ///响应js点击事件
            ///</summary>
            public void ResponseClick(string itemId, string productInfo)
            {
                // Page calls to JalneDex.ResponseClick arrive here and are forwarded unchanged.
                JalneDex.ResponseClick(itemId, productInfo);
            }
            #endregion

            #region  清空缓存

            /// <summary>
            /// 清空缓存
            /// </summary>
            public void ClearCache()
            {
                // The reload ignores the cache and raises LoadEnd again, which re-runs navigate(),
                // rebinds the handlers and resends the login.
                JalneDex.ReloadIgnoreCache();
            }
            #endregion

            #endregion
        }


    }
}
