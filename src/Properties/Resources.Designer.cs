namespace IxroRix.MuSor.Framework.Properties
{
    /// <summary>
    /// Stark typisierte Ressourcenklasse für die Bilder des Programms (Properties/Resources.resx).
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
                    resourceMan = new global::System.Resources.ResourceManager("IxroRix.MuSor.Framework.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap SplashScreen2 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SplashScreen2");

        internal static global::System.Drawing.Bitmap PlayButton => (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlayButton");

        internal static global::System.Drawing.Bitmap PauseButton => (global::System.Drawing.Bitmap)ResourceManager.GetObject("PauseButton");

        internal static global::System.Drawing.Bitmap MusicIcon => (global::System.Drawing.Bitmap)ResourceManager.GetObject("MusicIcon");

        internal static global::System.Drawing.Bitmap MusicIcon_Off => (global::System.Drawing.Bitmap)ResourceManager.GetObject("MusicIcon_Off");

        internal static global::System.Drawing.Icon Icon => (global::System.Drawing.Icon)ResourceManager.GetObject("Icon");
    }
}
