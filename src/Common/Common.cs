using System;
using System.Drawing;

namespace BookMarkManager.Common
{
    /// <summary>
    /// The mode a dialog is opened in: a new item or an existing one.
    /// </summary>
    public enum enModalitaScheda
    {
        Insert,
        Update
    }

    /// <summary>
    /// The current user. The program has one local user, so IdUser keeps its default value; every
    /// user-scoped query binds it.
    /// </summary>
    public static class Authentication
    {
        private static Guid idUser = Guid.Empty;

        public static Guid IdUser
        {
            get { return idUser; }
            set { idUser = value; }
        }
    }

    /// <summary>
    /// The colours BookmarksControl paints its cells with.
    /// </summary>
    public static class SkinBkmGrid
    {
        public static Color ColorBkgName = Color.LightYellow;
        public static Color ColorForeName = Color.OrangeRed;
        public static Color ColorForeUrl = Color.Blue;
        public static Color ColorForeOther = Color.Black;
        public static Color ColorBorder = Color.SteelBlue;
    }
}
