/*
 * A login dialog that hosts the shared login control, set up from GlobalDefine with the data
 * layer, registry key, auto-login setting, application names, version and icon. Both constructors
 * attach the same success handler; the three-argument one then starts a background login with the
 * given tenant, user name and password. On success, a role below 5 or an individual account sets
 * GlobalDefine.haveLogin4Manage.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Velnera.Common;
using log4net;
using ScmClient.Components;

namespace ScmClient
{

    /// <summary>
    /// 用户登录
    /// </summary>
    public partial class frmLogin : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(frmLogin));
        private DataLayer2 m_DataLayer = GlobalDefine.m_DataLayer;
        private string c_RegistryKey = GlobalDefine.c_RegistryKey;
        private ResourceManager m_ResourceManager = GlobalDefine.m_ResourceManager;

        public frmLogin()
        {
            InitializeComponent();
            loginUserControl2.Initialize(GlobalDefine.m_DataLayer, GlobalDefine.c_RegistryKey, ConfigCache.AutoLogin, "", GlobalDefine.Application_ExeName, GlobalDefine.Application_Name, Application.ProductVersion, Properties.Resources.App_64, true);
            loginUserControl2.LoginSuccess += new EventHandler(loginUserControl2_LoginSuccess);
        }

        void loginUserControl2_LoginSuccess(object sender, EventArgs e)
        {
            // The flag is only set here, never cleared; e.g. role 3 sets it, while role 5 sets it
            // only for an individual account.
            if (m_DataLayer.CurrentMemberDTO.F_Role < 5 || m_DataLayer.bIsIndividual)
            {
                GlobalDefine.haveLogin4Manage = true;
            }
        }
        /// <summary>
        /// 带参数登录
        /// </summary>
        /// <param name="tenantName"></param>
        /// <param name="userName"></param>
        /// <param name="password"> </param>
        public frmLogin(string tenantName, string userName, string password)
        {
            InitializeComponent();
            loginUserControl2.Initialize(GlobalDefine.m_DataLayer, GlobalDefine.c_RegistryKey, ConfigCache.AutoLogin, "", GlobalDefine.Application_ExeName, GlobalDefine.Application_Name, Application.ProductVersion, Properties.Resources.App_64, true);
            loginUserControl2.LoginSuccess += new EventHandler(loginUserControl2_LoginSuccess);
            // The handler is attached before LoginBackground, so a success raised during that call
            // still reaches it.
            loginUserControl2.LoginBackground(tenantName, userName, password);
        }
    }
}
