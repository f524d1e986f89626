namespace TelveNix.Properties
{
    /// <summary>
    /// Typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("TelveNix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap XL150_Front2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("XL150_Front2"); }
        }

        internal static System.Drawing.Bitmap XL150_Front24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("XL150_Front24"); }
        }

        internal static System.Drawing.Bitmap DiamondLogo1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DiamondLogo1"); }
        }
    }
}
