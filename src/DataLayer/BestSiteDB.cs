/*
 * Adds a bookmark to the BestSites table under a name, with a fresh id for the entry, on a
 * connection opened only for this one insert.
 */
using System;
using System.Data.SQLite;

namespace BookMarkManager.DataLayer
{
    /// <summary>
    /// The best sites store: a bookmark's id and the name it is listed under.
    /// </summary>
    public class BestSiteDB
    {
        public static void Insert(Guid idBookmark, string name)
        {
            SQLiteConnection cnn = new SQLiteConnection(DataConfig.ConnectionString);
            SQLiteCommand cmd = null;
            try
            {
                cnn.Open();
                cmd = new SQLiteCommand("INSERT INTO BestSites (Id, IdBookmark, Name) VALUES (@Id, @IdBookmark, @Name)", cnn);
                // Guids are bound as their string form, as CategoryDB also binds them.
                cmd.Parameters.AddWithValue("Id", Guid.NewGuid().ToString());
                cmd.Parameters.AddWithValue("IdBookmark", idBookmark.ToString());
                cmd.Parameters.AddWithValue("Name", name);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                // cmd is still null if Open throws, so only a command that was created gets
                // disposed.
                if (cmd != null) cmd.Dispose();
                cnn.Close();
                cnn.Dispose();
            }
        }
    }
}
