namespace ScmClient
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using SHDocVw;
    using ScmClient.Components;

    [ComVisible(true)]
    public class frmBrowser : DevComponents.DotNetBar.Office2007Form
    {
        private bool _isShowed;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem10;
        private DevComponents.DotNetBar.ButtonItem buttonItem11;
        private DevComponents.DotNetBar.ButtonItem buttonItem12;
        private DevComponents.DotNetBar.ButtonItem buttonItem13;
        private DevComponents.DotNetBar.ButtonItem buttonItem14;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
        private DevComponents.DotNetBar.ButtonItem buttonItem6;
        private DevComponents.DotNetBar.ButtonItem buttonItem7;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        public DevComponents.DotNetBar.Bar bar1;
        private SHDocVw.WebBrowser _axBrowser;
        private bool _isDownload;
        private IWin32Window _owner;
        private IContainer components;
        public System.Windows.Forms.WebBrowser webBrowser1;

        public frmBrowser(string url, bool isDownload, IWin32Window owner)
        {
            this.NeedResize = true;
            this.InitializeComponent();
            this.webBrowser1.ObjectForScripting = this;
            this._isDownload = isDownload;
            this._owner = owner;
            this.webBrowser1.Navigate(url);
            base.Visible = false;
            base.WindowState = FormWindowState.Maximized;
        }

        public frmBrowser(string url)
        {
            this.NeedResize = true;
            this.InitializeComponent();
            this.webBrowser1.Navigate(url);
            base.Visible = false;
            base.WindowState = FormWindowState.Maximized;
        }
        public bool NeedResize = true;
        public frmBrowser(string url, bool isDownload, int height, int width)
        {
            this.InitializeComponent();
            this._isDownload = isDownload;
            this.webBrowser1.Navigate(url);
            base.Visible = false;
            base.Height = height;
            base.Width = width;
            base.StartPosition = FormStartPosition.CenterScreen;
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (this._isDownload)
            {
                if ((this.webBrowser1.Document != null) && (this.webBrowser1.Document.ToString() != ""))
                {
                    if (this._owner != null)
                    {
                        if (!this.webBrowser1.Document.Body.InnerText.Trim().StartsWith("已取消到该网页的导航") && !this.webBrowser1.Document.Body.InnerText.Trim().StartsWith("已取消网页导航"))
                        {
                            MessageBox.Show(this._owner, this.webBrowser1.Document.Body.InnerText, "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (!this.webBrowser1.Document.Body.InnerText.Trim().StartsWith("已取消到该网页的导航") && !this.webBrowser1.Document.Body.InnerText.Trim().StartsWith("已取消网页导航"))
                    {
                        MessageBox.Show(this.webBrowser1.Document.Body.InnerText, "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                base.Close();
                return;
            }
            if (!this._isShowed)
            {
                this._isShowed = true;
                this._axBrowser = (SHDocVw.WebBrowser)this.webBrowser1.ActiveXInstance;
                this.ChangeZoomSize(this.buttonItem12, 2);
                if (!string.IsNullOrEmpty(this.webBrowser1.Document.Title))
                {
                    base.Text = this.webBrowser1.Document.Title;
                }
                else
                {
                    base.Text = GlobalDefine.Application_Name;
                }
                if (this.NeedResize)
                {
                    Rectangle workingArea = Screen.GetWorkingArea(this);
                    base.Width = Math.Min(workingArea.Width, (base.Width - this.webBrowser1.Width) + this.webBrowser1.Document.Window.Size.Width + 50);
                    base.Height = Math.Min(workingArea.Height, (base.Height - this.webBrowser1.Height) + this.webBrowser1.Document.Window.Size.Height + 50);
                    base.Location = new Point((workingArea.Width - base.Width) / 2, (workingArea.Height - base.Height) / 2);
                }
                base.Show();
            }
            base.Visible = true;
        }

        private void buttonItem8_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonItem5_Click(object sender, EventArgs e)
        {
            this.webBrowser1.ShowPageSetupDialog();
        }

        private void buttonItem6_Click(object sender, EventArgs e)
        {
            this.webBrowser1.ShowPrintDialog();
        }

        private void buttonItem7_Click(object sender, EventArgs e)
        {
            this.webBrowser1.ShowPrintPreviewDialog();
        }

        private void buttonItem3_Click(object sender, EventArgs e)
        {
            this.webBrowser1.ShowSaveAsDialog();
        }
        /// <summary>
        /// 通过Script 代码关闭窗口
        /// </summary>
        public void CloseByScript()
        {
            this.Close();
        }
        private void buttonItem10_Click(object sender, EventArgs e)
        {
            this.ChangeZoomSize(this.buttonItem10, 4);
        }

        private void buttonItem11_Click(object sender, EventArgs e)
        {
            this.ChangeZoomSize(this.buttonItem11, 3);
        }

        private void buttonItem12_Click(object sender, EventArgs e)
        {
            this.ChangeZoomSize(this.buttonItem12, 2);
        }

        private void buttonItem13_Click(object sender, EventArgs e)
        {
            this.ChangeZoomSize(this.buttonItem13, 1);
        }

        private void buttonItem14_Click(object sender, EventArgs e)
        {
            this.ChangeZoomSize(this.buttonItem14, 0);
        }

        private void ChangeZoomSize(DevComponents.DotNetBar.ButtonItem ButtonItem, object size)
        {
            if (!ButtonItem.Checked)
            {
                this.buttonItem10.Checked = false;
                this.buttonItem11.Checked = false;
                this.buttonItem12.Checked = false;
                this.buttonItem13.Checked = false;
                this.buttonItem14.Checked = false;
                ButtonItem.Checked = true;
                object o = null;
                try
                {
                    this._axBrowser.ExecWB(OLECMDID.OLECMDID_ZOOM, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref size, ref o);
                }
                catch
                {
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBrowser));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem10 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem11 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem12 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem13 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem14 = new DevComponents.DotNetBar.ButtonItem();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            ((ISupportInitialize) this.bar1).BeginInit();
            base.SuspendLayout();
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "DotNetBar Bar";
            this.bar1.AccessibleRole = AccessibleRole.MenuBar;
            this.bar1.AntiAlias = true;
            this.bar1.Dock = DockStyle.Top;
            this.bar1.Font = new Font("宋体", 9f);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem1, this.buttonItem2 });
            this.bar1.Location = new Point(0, 0);
            this.bar1.MenuBar = true;
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(0x318, 0x18);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar1.TabIndex = 1;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem3, this.buttonItem5, this.buttonItem6, this.buttonItem7, this.buttonItem8 });
            this.buttonItem1.Text = "文件(&F)";
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Text = "另存为(&A)...";
            this.buttonItem3.Click += new EventHandler(this.buttonItem3_Click);
            this.buttonItem5.BeginGroup = true;
            this.buttonItem5.Name = "buttonItem5";
            this.buttonItem5.Text = "页面设置(&U)...";
            this.buttonItem5.Click += new EventHandler(this.buttonItem5_Click);
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Text = "打印(&P)...";
            this.buttonItem6.Click += new EventHandler(this.buttonItem6_Click);
            this.buttonItem7.Name = "buttonItem7";
            this.buttonItem7.Text = "打印预览(&V)...";
            this.buttonItem7.Click += new EventHandler(this.buttonItem7_Click);
            this.buttonItem8.BeginGroup = true;
            this.buttonItem8.Name = "buttonItem8";
            this.buttonItem8.Text = "关闭(&C)";
            this.buttonItem8.Click += new EventHandler(this.buttonItem8_Click);
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem4 });
            this.buttonItem2.Text = "查看(&V)";
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem10, this.buttonItem11, this.buttonItem12, this.buttonItem13, this.buttonItem14 });
            this.buttonItem4.Text = "文字大小(&X)";
            this.buttonItem10.Name = "buttonItem10";
            this.buttonItem10.Text = "最大(&G)";
            this.buttonItem10.Click += new EventHandler(this.buttonItem10_Click);
            this.buttonItem11.Name = "buttonItem11";
            this.buttonItem11.Text = "较大(&L)";
            this.buttonItem11.Click += new EventHandler(this.buttonItem11_Click);
            this.buttonItem12.Name = "buttonItem12";
            this.buttonItem12.Text = "中(&M)";
            this.buttonItem12.Click += new EventHandler(this.buttonItem12_Click);
            this.buttonItem13.Name = "buttonItem13";
            this.buttonItem13.Text = "较小(&S)";
            this.buttonItem13.Click += new EventHandler(this.buttonItem13_Click);
            this.buttonItem14.Name = "buttonItem14";
            this.buttonItem14.Text = "最小(&A)";
            this.buttonItem14.Click += new EventHandler(this.buttonItem14_Click);
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new Point(0, 0x18);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(0x318, 0x225);
            this.webBrowser1.TabIndex = 2;
            this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x318, 0x239);
            base.Controls.Add(this.webBrowser1);
            base.Controls.Add(this.bar1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "frmBrowser";
            base.ShowIcon = false;
            base.TopMost = true;
            base.StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize) this.bar1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
