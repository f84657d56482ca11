using System.Configuration;

namespace ScmClient
{
    /// <summary>
    /// The appSettings of the host program's configuration, read once.
    /// </summary>
    public class ConfigCache
    {
        public static bool AutoLogin = "true".Equals(ConfigurationManager.AppSettings["AutoLogin"], System.StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// The unit last chosen for a new product.
        /// </summary>
        public static string Unit = ConfigurationManager.AppSettings["Unit"];
        /// <summary>
        /// The address of the product-selection page.
        /// </summary>
        public static string Dx2Url = ConfigurationManager.AppSettings["Dx2Url"];
    }

    public class CommonDefine
    {
        /// <summary>
        /// The host program's own configuration file, for writing settings back.
        /// </summary>
        public static Configuration Configuration
        {
            get { return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None); }
        }
    }
}
