namespace ScmClient.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The library's images, read from Resources.resx (blank placeholders for the missing art).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ScmClient.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap App_64
        {
            get { return (Bitmap)ResourceManager.GetObject("App_64"); }
        }

        internal static Bitmap left
        {
            get { return (Bitmap)ResourceManager.GetObject("left"); }
        }

        internal static Bitmap middle
        {
            get { return (Bitmap)ResourceManager.GetObject("middle"); }
        }

        internal static Bitmap right2
        {
            get { return (Bitmap)ResourceManager.GetObject("right2"); }
        }
    }
}
