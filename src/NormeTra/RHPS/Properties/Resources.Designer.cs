namespace NormeTra.RHPS.Properties
{
    /// <summary>
    /// 程序的图片资源（Resources.resx）
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("NormeTra.RHPS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap update
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("update"); }
        }

        internal static global::System.Drawing.Bitmap HHylogo
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HHylogo"); }
        }

        internal static global::System.Drawing.Bitmap New
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("New"); }
        }

        internal static global::System.Drawing.Bitmap Save32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Save32"); }
        }

        internal static global::System.Drawing.Bitmap print
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("print"); }
        }

        internal static global::System.Drawing.Bitmap Help
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Help"); }
        }

        internal static global::System.Drawing.Bitmap RHCPS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RHCPS"); }
        }
    }
}
