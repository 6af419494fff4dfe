using System;
using System.Data.SQLite;

namespace BookMarkManager.DataLayer
{
    /// <summary>
    /// Data access for the Categories table. Like BookmarkDB, every method opens its own
    /// connection from DataConfig.ConnectionString and closes it in a finally block.
    /// </summary>
    public class CategoryDB
    {
        /// <summary>
        /// Returns the current user's categories, sorted by name.
        /// </summary>
        public static BookMark.CategoriesDataTable Select()
        {
            SQLiteConnection cnn = new SQLiteConnection(DataConfig.ConnectionString);
            SQLiteDataAdapter dataAdapter = null;
            try
            {
                cnn.Open();
                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT * FROM Categories WHERE IdUser = @IdUser ORDER BY Name", cnn);
                cmd.Parameters.AddWithValue("IdUser", BookMarkManager.Common.Authentication.IdUser.ToString());
                dataAdapter = new SQLiteDataAdapter(cmd);
                BookMark.CategoriesDataTable categoryTable = new BookMark.CategoriesDataTable();
                dataAdapter.Fill(categoryTable);
                return categoryTable;
            }
            finally
            {
                if (dataAdapter != null) dataAdapter.Dispose();
                cnn.Close();
                cnn.Dispose();
            }
        }

        public static void Insert(BookMark.CategoriesRow rowCategory)
        {
            Execute("INSERT INTO Categories (Id, Name, IdParentCategory, IdUser) VALUES (@Id, @Name, @IdParentCategory, @IdUser)",
                rowCategory.Id, rowCategory.Name,
                rowCategory.IsIdParentCategoryNull() ? Guid.Empty : rowCategory.IdParentCategory, rowCategory.IdUser);
        }

        public static void Update(BookMark.CategoriesRow rowCategory)
        {
            Execute("UPDATE Categories SET Name = @Name WHERE Id = @Id", rowCategory.Id, rowCategory.Name, Guid.Empty, Guid.Empty);
        }

        /// <summary>
        /// Moves a category under another one; Guid.Empty makes it a top level category.
        /// </summary>
        public static void ChangeParentCategory(Guid idChild, Guid idParent)
        {
            Execute("UPDATE Categories SET IdParentCategory = @IdParentCategory WHERE Id = @Id", idChild, null, idParent, Guid.Empty);
        }

        /// <summary>
        /// Deletes the category, its child categories at every depth and the bookmarks of all of
        /// them.
        /// </summary>
        public static void Delete(BookMark.CategoriesRow rowCategory)
        {
            const string tree =
                "WITH RECURSIVE Tree(Id) AS (SELECT @Id UNION ALL " +
                " SELECT Categories.Id FROM Categories INNER JOIN Tree ON Categories.IdParentCategory = Tree.Id) ";
            Execute(tree + "DELETE FROM Bookmarks WHERE IdCategory IN (SELECT Id FROM Tree); " +
                    tree + "DELETE FROM Categories WHERE Id IN (SELECT Id FROM Tree);",
                rowCategory.Id, null, Guid.Empty, Guid.Empty);
        }

        /// <summary>
        /// Runs one command with the category parameters it names; Guid.Empty binds NULL.
        /// </summary>
        private static void Execute(string strSQLcommand, Guid id, string name, Guid idParentCategory, Guid idUser)
        {
            SQLiteConnection cnn = new SQLiteConnection(DataConfig.ConnectionString);
            SQLiteCommand cmd = null;
            try
            {
                cnn.Open();
                cmd = new SQLiteCommand(strSQLcommand, cnn);
                cmd.Parameters.AddWithValue("Id", id.ToString());
                cmd.Parameters.AddWithValue("Name", name);
                if (idParentCategory != Guid.Empty) cmd.Parameters.AddWithValue("IdParentCategory", idParentCategory.ToString()); else
                    cmd.Parameters.AddWithValue("IdParentCategory", System.DBNull.Value);
                cmd.Parameters.AddWithValue("IdUser", idUser.ToString());
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                cnn.Close();
                cnn.Dispose();
            }
        }
    }
}
