namespace BookMarkManager.Properties
{
    /// <summary>
    /// Strongly typed access to the images of Resources.resx that the designers use.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("BookMarkManager.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap AddToFavoritesHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AddToFavoritesHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap bookmark_folder
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bookmark_folder", resourceCulture); }
        }

        internal static System.Drawing.Bitmap GoLtrHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GoLtrHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PropertiesHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PropertiesHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap DeleteHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DeleteHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap SortHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SortHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap security
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("security", resourceCulture); }
        }

        internal static System.Drawing.Bitmap NewFolderHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NewFolderHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap SearchFolderHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SearchFolderHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap RenameFolderHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RenameFolderHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap DeleteFolderHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DeleteFolderHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap RefreshDocViewHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RefreshDocViewHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Output
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Output", resourceCulture); }
        }

        internal static System.Drawing.Bitmap clock
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clock", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Input1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Input1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BuilderDialog_RemoveAll
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BuilderDialog_RemoveAll", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BuilderDialog_AddAll
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BuilderDialog_AddAll", resourceCulture); }
        }
    }
}
