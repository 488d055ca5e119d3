namespace AppWinPresentacion.Properties
{
    /// <summary>
    /// The program's images (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("AppWinPresentacion.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ok_16x16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ok_16x16"); }
        }

        internal static global::System.Drawing.Bitmap wait
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("wait"); }
        }

        internal static global::System.Drawing.Bitmap conexionsql
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("conexionsql"); }
        }
    }
}
