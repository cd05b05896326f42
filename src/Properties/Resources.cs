using System.Drawing;

namespace outlook2jira.Properties
{
    /// <summary>
    /// The forms' images: blank placeholders of the sizes the forms show.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Save_16x => new Bitmap(16, 16);
        internal static Bitmap Close_16x => new Bitmap(16, 16);
        internal static Bitmap Connect_16x => new Bitmap(16, 16);
        internal static Bitmap login_jira => new Bitmap(64, 64);
        internal static Bitmap jemh_logo_2019 => new Bitmap(120, 40);
    }
}
