namespace CashFlowManager.Properties
{
    /// <summary>
    /// 强类型资源类（Resources.resx）
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("CashFlowManager.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap help_example16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("help_example16"); }
        }

        internal static System.Drawing.Bitmap Help
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Help"); }
        }
    }
}
