namespace CalmeVik.Windows.OnLineUpdate.Properties
{
    /// <summary>
    /// 强类型资源类（图片为空白占位图）
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.Windows.OnLineUpdate.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap update
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("update"); }
        }
    }
}
