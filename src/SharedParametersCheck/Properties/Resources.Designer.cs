namespace SharedParametersCheck.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to Properties/Resources.resx: the version and date shown in the title bar and
    /// the pictures of MainForm.
    /// </summary>
    internal class Resources
    {
        static ResourceManager mResourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (mResourceManager == null)
                {
                    mResourceManager = new ResourceManager("SharedParametersCheck.Properties.Resources", typeof(Resources).Assembly);
                }
                return mResourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Version
        {
            get { return ResourceManager.GetString("Version", Culture); }
        }

        internal static string Date
        {
            get { return ResourceManager.GetString("Date", Culture); }
        }

        internal static Bitmap Cancel
        {
            get { return (Bitmap)ResourceManager.GetObject("Cancel", Culture); }
        }

        internal static Bitmap Excel_Logo
        {
            get { return (Bitmap)ResourceManager.GetObject("Excel_Logo", Culture); }
        }

        internal static Bitmap CopyToClipboard
        {
            get { return (Bitmap)ResourceManager.GetObject("CopyToClipboard", Culture); }
        }

        internal static Bitmap Delete
        {
            get { return (Bitmap)ResourceManager.GetObject("Delete", Culture); }
        }

        internal static Bitmap Help
        {
            get { return (Bitmap)ResourceManager.GetObject("Help", Culture); }
        }
    }
}
