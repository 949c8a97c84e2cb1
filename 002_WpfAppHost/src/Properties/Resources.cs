namespace WpfAppHost.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// The tray icon shown when the add-in has none (a blank placeholder).
        /// </summary>
        internal static System.Drawing.Icon DefaultTrayIcon
        {
            get
            {
                return new System.Drawing.Icon(typeof(Resources).Assembly.GetManifestResourceStream("WpfAppHost.DefaultTrayIcon.ico"));
            }
        }
    }
}
