// Stand-in for Chromium Embedded (Xilium.CefGlue), which can't be had here: a control that
// "loads" a page without a renderer. No JavaScript runs: a load of an existing file ends with
// LoadEnd and status 200, any other load with LoadError, and a frame keeps the scripts it was
// given, in order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xilium.CefGlue.WindowsForms;

namespace Xilium.CefGlue
{
    public class CefBrowser
    {
        private readonly CefWebBrowser _control;
        private readonly CefFrame _mainFrame;

        internal CefBrowser(CefWebBrowser control)
        {
            _control = control;
            _mainFrame = new CefFrame(this);
        }

        public CefFrame GetMainFrame()
        {
            return _mainFrame;
        }

        public void ReloadIgnoreCache()
        {
            _mainFrame.LoadUrl(_mainFrame.Url);
        }

        internal void Loaded(CefFrame frame)
        {
            _control.Loaded(frame);
        }
    }

    /// <summary>
    /// A frame of the page; a frame other than the main one is made by the page itself.
    /// </summary>
    public class CefFrame
    {
        private readonly CefBrowser _browser;

        public CefFrame(CefBrowser browser)
        {
            _browser = browser;
            Scripts = new List<string>();
        }

        public string Url { get; private set; }

        /// <summary>
        /// The scripts given to the frame, in order.
        /// </summary>
        public List<string> Scripts { get; private set; }

        public void ExecuteJavaScript(string code, string url, int line)
        {
            Scripts.Add(code);
        }

        public void LoadUrl(string url)
        {
            Url = url;
            _browser.Loaded(this);
        }
    }
}

namespace Xilium.CefGlue.WindowsForms
{
    public class LoadEndEventArgs : EventArgs
    {
        public LoadEndEventArgs(CefFrame frame, int httpStatusCode)
        {
            Frame = frame;
            HttpStatusCode = httpStatusCode;
        }

        public CefFrame Frame { get; private set; }
        public int HttpStatusCode { get; private set; }
    }

    public class CefWebBrowser : Control
    {
        public event EventHandler<LoadEndEventArgs> LoadEnd;
        public event EventHandler LoadError;

        public CefWebBrowser()
        {
            Browser = new CefBrowser(this);
        }

        public string StartUrl { get; set; }
        public CefBrowser Browser { get; private set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Browser.GetMainFrame().LoadUrl(StartUrl);
        }

        internal void Loaded(CefFrame frame)
        {
            if (File.Exists(frame.Url))
            {
                if (LoadEnd != null)
                {
                    LoadEnd(this, new LoadEndEventArgs(frame, 200));
                }
            }
            else if (LoadError != null)
            {
                LoadError(this, EventArgs.Empty);
            }
        }
    }
}
