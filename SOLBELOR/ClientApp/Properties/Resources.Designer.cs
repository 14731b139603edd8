namespace SOLBELOR.ClientApp.Properties
{
    /// <summary>
    /// Strongly typed access to the images of Resources.resx (embedded as
    /// SOLBELOR.ClientApp.Properties.Resources.resources).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("SOLBELOR.ClientApp.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Info
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Info", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Warning
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Warning", resourceCulture))); }
        }
    }
}
