using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;

namespace BookMarkManager.DataLayer
{
    /// <summary>
    /// The database's connection string, read from the program's config file, and the creation of
    /// the database from its schema script.
    /// </summary>
    public static class DataConfig
    {
        private static string connectionString = null;

        public static string ConnectionString
        {
            get
            {
                if (connectionString == null)
                    connectionString = ConfigurationManager.ConnectionStrings["BookMarks"].ConnectionString;
                return connectionString;
            }
            set { connectionString = value; }
        }

        /// <summary>
        /// Runs Schema.sql, whose tables are created only when they are missing, so a new database
        /// file is set up on the first start and an existing one is left as it is.
        /// </summary>
        public static void CreateDatabase()
        {
            string schema;
            using (Stream stream = typeof(DataConfig).Assembly.GetManifestResourceStream("BookMarkManager.DataLayer.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                schema = reader.ReadToEnd();

            SQLiteConnection cnn = new SQLiteConnection(ConnectionString);
            SQLiteCommand cmd = null;
            try
            {
                cnn.Open();
                cmd = new SQLiteCommand(schema, cnn);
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
