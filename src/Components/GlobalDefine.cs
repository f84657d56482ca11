using System.Resources;
using Velnera.Common;
using Velnera.Utils;

namespace ScmClient.Components
{
    /// <summary>
    /// What a dialog makes of a data layer result: Ok goes on, anything else has been reported.
    /// </summary>
    public enum DlgCheckResult
    {
        Ok = 0,
        Failed = 1
    }

    /// <summary>
    /// The state that the library's dialogs and controls share.
    /// </summary>
    public class GlobalDefine
    {
        public static DataLayer2 m_DataLayer = new DataLayer2();
        public static string c_RegistryKey = @"Software\ScmClient";
        public static ResourceManager m_ResourceManager = Properties.Resources.ResourceManager;
        public static string Application_ExeName = "ScmClient";
        public static string Application_Name = "ScmClient";
        /// <summary>
        /// Set by a login as administrator or individual account: the libraries may be managed.
        /// </summary>
        public static bool haveLogin4Manage;
        /// <summary>
        /// Set when a product dialog stored a change to the product library.
        /// </summary>
        public static bool bChanged_FactoryProduct;
        public static bool m_IsOnline;

        /// <summary>
        /// Warns the user of a failed call and tells the caller whether to go on.
        /// </summary>
        public static DlgCheckResult CheckResult(DataLayerResult result)
        {
            if (result == DataLayerResult.Success)
            {
                return DlgCheckResult.Ok;
            }
            MyMessageBox.MessageBoxShowWarning("操作失败，请重新提交!");
            return DlgCheckResult.Failed;
        }
    }
}
