using System.Drawing;

namespace HAClientUi.Properties
{
    /// <summary>
    /// The resources that the program embeds.
    /// </summary>
    internal static class Resources
    {
        internal static Icon HAClient
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("HAClientUi.Properties.HAClient.ico")); }
        }
    }
}
