/*
 * Turns the current user's Favorites folder into one flat DataTable of category and bookmark rows.
 * ImportBookmarks resets the shared static table, then GetBookmark walks folders depth first,
 * adding a category row for each folder before its subfolders and .url files, and ParseBookmark
 * adds a row per shortcut that has a URL line. Folders link to their parent through
 * IdParentCategory, while bookmark rows link to their folder through IdCategory.
 */
using System;
using System.Data;
using System.IO;

namespace BookMarkManager.ImportExport
{
    public static class BookmarkImporterIE
    {
        public static DataTable ImportBookmarks()
        {
            InitDataTable();
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            GetBookmark(dir, Guid.Empty);
            return dtFavoriti;
        }

        private static void GetBookmark(string path, Guid idParentCategory)
        {
            string name = Path.GetFileName(path);
            // Ids are generated anew on every run, so importing twice yields different Guids for
            // the same folders.
            Guid idCategory = Guid.NewGuid();

            DataRow rowCat = dtFavoriti.NewRow();
            // Guid.Empty marks the top call, stored as DBNull, so the Favorites folder itself
            // becomes the root category row.
            if (idParentCategory == Guid.Empty)
                rowCat["IdParentCategory"] = DBNull.Value;
            else
                rowCat["IdParentCategory"] = idParentCategory;
            rowCat["IdCategory"] = idCategory;
            rowCat["CategoryName"] = name;
            dtFavoriti.Rows.Add(rowCat);

            string[] directories = Directory.GetDirectories(path);
            foreach (string item in directories)
            {
                GetBookmark(item, idCategory);
            }
            string[] files = Directory.GetFiles(path, "*.url");
            foreach (string item in files)
            {
                ParseBookmark(idCategory, name, item);
            }
        }

        private static void ParseBookmark(Guid idCategory, string category, string file)
        {
            string bookmark = Path.GetFileNameWithoutExtension(file);
            Guid idBook = Guid.NewGuid();
            string text = File.ReadAllText(file);

            // Only the second line is read. Example: a file whose lines are [InternetShortcut]
            // then URL=abc gives abc; a one-line file, or a second line starting with neither
            // prefix, adds no row.
            string[] splitted = text.Split(new char[] { '\n' });
            if (splitted.Length < 2)
                return;
            String url = splitted[1].TrimEnd('\r');
            DataRow rowBookmark = dtFavoriti.NewRow();
            // Bookmark rows leave IdParentCategory null and carry their folder in IdCategory and
            // CategoryName.
            rowBookmark["IdParentCategory"] = DBNull.Value;
            rowBookmark["IdCategory"] = idCategory;
            rowBookmark["IdBookmark"] = idBook;
            rowBookmark["CategoryName"] = category;
            rowBookmark["Bookmark"] = bookmark;
            if (url.StartsWith("BASEURL="))
                url = url.Substring("BASEURL=".Length);
            else if (url.StartsWith("URL="))
                url = url.Substring("URL=".Length);
            else
                return;
            rowBookmark["URL"] = url;

            dtFavoriti.Rows.Add(rowBookmark);
        }

        private static void InitDataTable()
        {
            dtFavoriti = new DataTable();
            dtFavoriti.Columns.Add("IdParentCategory", typeof(Guid));
            dtFavoriti.Columns.Add("IdCategory", typeof(Guid));
            dtFavoriti.Columns.Add("IdBookmark", typeof(Guid));
            dtFavoriti.Columns.Add("CategoryName", typeof(string));
            dtFavoriti.Columns.Add("Bookmark", typeof(string));
            dtFavoriti.Columns.Add("URL", typeof(string));
        }

        /// <summary>
        /// Holds the table being built; InitDataTable replaces it at the start of each import.
        /// </summary>
        private static DataTable dtFavoriti = null;
    }
}
