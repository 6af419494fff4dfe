/*
 * Reads and writes bookmark rows in a SQLite database through static methods. Each call builds a
 * connection from DataConfig.ConnectionString, runs one parameterized statement, and closes the
 * connection in finally. Reads fill a typed BookMark.BookmarksDataTable or a plain DataTable
 * through SQLiteDataAdapter, and writes use ExecuteNonQuery. Guids go in as their string form, so
 * Id and IdCategory are compared as text. Most listing queries limit rows to
 * Common.Authentication.IdUser by joining Categories, so that user id must be set before they run.
 * The inner join drops any bookmark whose IdCategory matches no category.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace BookMarkManager.DataLayer
{
    /// <summary>
    /// Holds no fields, so calls share nothing but the connection string and the current user id.
    /// Each finally block releases the command, adapter and connection even when Open or the
    /// statement throws.
    /// </summary>
    public class BookmarkDB
    {
        /// <summary>
        /// Deletes by rowBookmark.Id alone and reads no other column of the row. If no bookmark has
        /// that Id, zero rows are affected and nothing reports it.
        /// </summary>
        public static void Delete(BookMark.BookmarksRow rowBookmark)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd=null;
            try
            {
                
                // Open sits inside try so that a failed open still reaches the finally block.
                cnn.Open();
                String strSQLcommand =
                "DELETE FROM Bookmarks " +
                " WHERE Id = @Id";
                cmd = new SQLiteCommand(strSQLcommand, cnn);
                // The Guid is sent as text, the same form Insert writes, so the WHERE comparison
                // matches the stored value.
                cmd.Parameters.AddWithValue("Id", rowBookmark.Id.ToString());
                cmd.ExecuteNonQuery();
            }
            finally
            {
                // cmd is still null when Open throws, because it is created only after the
                // connection opens.
                if (cmd != null)
                {

                    cmd.Dispose();
                }
                if (cnn != null)
                {

                    cnn.Close();
                    cnn.Dispose();
                }
                
            }

        }

        /// <summary>
        /// Returns a plain DataTable with columns Name and Nr, one row per name that occurs more
        /// than once among the current user's bookmarks. For names A, A, A, B, B, C it gives (A, 3)
        /// then (B, 2), and C is left out by HAVING. With no duplicates the table is empty but
        /// still has both columns.
        /// </summary>
        public static DataTable SelectDuplicatiByName()
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd=null;
            SQLiteDataAdapter dataAdapter=null;
            try
            {
            cnn.Open();
            // The ORDER BY sorts on the count first, largest first, and breaks ties alphabetically
            // by name.
            String SQLquery =
                "SELECT Bookmarks.Name AS Name, " +
	            "count(*) AS Nr " +
                "FROM Bookmarks " +
                "INNER JOIN Categories " +
                " ON Bookmarks.IdCategory = Categories.id" +
                " WHERE Categories.idUser = @IdUser" +
                " GROUP BY Bookmarks.Name " +
                " HAVING count(*)>1 " +
                " ORDER BY Nr DESC,Bookmarks.Name ";

            cmd  = new SQLiteCommand(SQLquery, cnn);
            // Limits the rows to the signed-in user through Categories.idUser, so bookmarks
            // without a matching category are never counted.
            cmd.Parameters.AddWithValue("IdUser", BookMarkManager.Common.Authentication.IdUser.ToString());
            dataAdapter = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();
            dataAdapter.Fill(dt);
            return dt;
            }
            finally
            {
                // Disposing the adapter first and then closing the connection releases everything
                // the Fill used, whether the query returned or threw.
                if (dataAdapter!=null) dataAdapter.Dispose();
                if (cnn != null)
                {

                    cnn.Close();
                    cnn.Dispose();
                }
            }
        }

        /// <summary>
        /// Works like SelectDuplicatiByName but groups on URL, and returns the address under the
        /// column name Address instead of URL. An Address value taken from its result can be passed
        /// to SelectByUrl or SelectByAddress to list the rows behind that count.
        /// </summary>
        public static DataTable SelectDuplicatiByURL()
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd = null;
            SQLiteDataAdapter dataAdapter = null;
            try
            {
                cnn.Open();
            // SQLite matches table and column names without regard to case, so categories,
            // bookmarks and BookMarks name the same tables as their capitalized forms elsewhere in
            // the file.
            String SQLquery =
                "SELECT Bookmarks.URL AS Address, " +
	            "count(*) AS Nr " +
                "FROM Bookmarks " +
                "INNER JOIN categories " +
                " ON bookmarks.idcategory = categories.id " +
                " WHERE categories.idUser= @IdUser" +
                " GROUP BY Bookmarks.URL " +
                " HAVING count(*)>1 " +
                " ORDER BY Nr DESC, Bookmarks.URL ";

            cmd = new SQLiteCommand(SQLquery, cnn);
            cmd.Parameters.AddWithValue("IdUser", BookMarkManager.Common.Authentication.IdUser.ToString());
            dataAdapter = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();
            dataAdapter.Fill(dt);

            return dt;
            }
            finally
            {
                  
                if (dataAdapter!= null) dataAdapter.Dispose();
                    
                if (cnn != null)
                {
                    cnn.Close();
                    cnn.Dispose();
                }
            }
        }




        /// <summary>
        /// Writes one new row with all thirteen listed columns. AuthenticationData is not in the
        /// column list and is set only by SaveAuthenticationData. Name is read without a null
        /// check, so the row must carry a Name before this is called.
        /// </summary>
        public static void Insert(BookMark.BookmarksRow rowBookmark)
        {
        String connectionString = DataConfig.ConnectionString;
        SQLiteConnection cnn = new SQLiteConnection(connectionString);
        SQLiteCommand cmd=null;
        try
        {
        cnn.Open();
        String strSQLcommand =
            "INSERT INTO Bookmarks (Id,URL,Rating,NrVisits,CheckUrl, ShortDescription, " +
            " LongDescription, SupportEmail, IdCategory, Name, LastAccess, Username, Password)" +
            " VALUES "+
            "(@Id, @URL, @Rating, @NrVisits, @CheckUrl, @ShortDescription, @LongDescription, @SupportEmail, @IdCategory, @Name, @LastAccess, @Username, @Password) ";

        cmd = new SQLiteCommand(strSQLcommand, cnn);


        // Id and IdCategory are stored as Guid strings, and every lookup in this class compares
        // against id.ToString().
        cmd.Parameters.AddWithValue("Id", rowBookmark.Id.ToString());
        // A typed row throws when a null column's property is read. Each optional column is
        // therefore tested with its Is...Null method and sent as DBNull when empty.
        if (!rowBookmark.IsURLNull()) cmd.Parameters.AddWithValue("@URL", rowBookmark.URL); else cmd.Parameters.AddWithValue("@URL", System.DBNull.Value);
        if (!rowBookmark.IsRatingNull()) cmd.Parameters.AddWithValue("@Rating", rowBookmark.Rating); else cmd.Parameters.AddWithValue("@Rating", System.DBNull.Value);
        if (!rowBookmark.IsNrVisitsNull()) cmd.Parameters.AddWithValue("@NrVisits", rowBookmark.NrVisits); else cmd.Parameters.AddWithValue("@NrVisits", System.DBNull.Value);
        if (!rowBookmark.IsCheckUrlNull()) cmd.Parameters.AddWithValue("@CheckUrl", rowBookmark.CheckUrl); else cmd.Parameters.AddWithValue("@CheckUrl", System.DBNull.Value);
       
        if (!rowBookmark.IsShortDescriptionNull()) cmd.Parameters.AddWithValue("@ShortDescription", rowBookmark.ShortDescription); else cmd.Parameters.AddWithValue("@ShortDescription", System.DBNull.Value);
        if (!rowBookmark.IsLongDescriptionNull()) cmd.Parameters.AddWithValue("@LongDescription", rowBookmark.LongDescription); else cmd.Parameters.AddWithValue("@LongDescription", System.DBNull.Value);
        if (!rowBookmark.IsSupportEmailNull()) cmd.Parameters.AddWithValue("@SupportEmail",rowBookmark.SupportEmail); else cmd.Parameters.AddWithValue("@SupportEmail",System.DBNull.Value);
        // A bookmark saved with a null IdCategory drops out of every joined query here. Only
        // Select(Guid.Empty) still returns it.
        if (!rowBookmark.IsIdCategoryNull()) cmd.Parameters.AddWithValue("@IdCategory", rowBookmark.IdCategory.ToString()); else cmd.Parameters.AddWithValue("@IdCategory", System.DBNull.Value);
        cmd.Parameters.AddWithValue("@Name", rowBookmark.Name);
        if (!rowBookmark.IsLastAccessNull()) cmd.Parameters.AddWithValue("@LastAccess", rowBookmark.LastAccess); else cmd.Parameters.AddWithValue("@LastAccess", System.DBNull.Value);
        if (!rowBookmark.IsUsernameNull()) cmd.Parameters.AddWithValue("@Username", rowBookmark.Username); else cmd.Parameters.AddWithValue("@Username", System.DBNull.Value);
        if (!rowBookmark.IsPasswordNull()) cmd.Parameters.AddWithValue("@Password", rowBookmark.Password); else cmd.Parameters.AddWithValue("@Password", System.DBNull.Value);

        cmd.ExecuteNonQuery();

        }
        finally
        {
            if (cmd!=null)
            {

              cmd.Dispose();
            }
            if (cnn!=null)
            {

            cnn.Close();
            cnn.Dispose();
            }

        }
         

        }

        /// <summary>
        /// Loads one bookmark by Id, with its category name in Category, and does not check which
        /// user owns it. Because the table is indexed at 0, a missing Id throws instead of
        /// returning null. The same happens when the bookmark's category is null or missing, since
        /// the inner join then yields no row.
        /// </summary>
        public static BookMark.BookmarksRow SelectByID(Guid id)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd=null;
            SQLiteDataAdapter dataAdapter=null;
            try
            {
            cnn.Open();
            String SQLquery =
                "SELECT Bookmarks.*, Categories.Name AS Category FROM Bookmarks " +
                " INNER JOIN Categories ON Bookmarks.IdCategory = Categories.Id"+
                " WHERE Bookmarks.Id = @Id";

            cmd = new SQLiteCommand(SQLquery, cnn);
            cmd.Parameters.AddWithValue("Id", id.ToString());
            dataAdapter = new SQLiteDataAdapter(cmd);

            // The adapter fills columns by name, so the Category alias from the join lands in the
            // typed table's column of that name.
            BookMark.BookmarksDataTable BookmarkTable = new BookMark.BookmarksDataTable();
            dataAdapter.Fill(BookmarkTable);

            // The returned row stays attached to BookmarkTable, which lives in memory and stays
            // usable after the adapter and connection are disposed.
            BookMark.BookmarksRow dr =  BookmarkTable[0];
           
            return dr;
            }
            finally
            {
             if (dataAdapter!=null) dataAdapter.Dispose();
             if (cnn != null)
             {

                 cnn.Close();
                 cnn.Dispose();
             }
            }
        }

        /// <summary>
        /// Lists all of the current user's bookmarks with their category names. Only bookmarks
        /// whose category belongs to IdUser are included.
        /// </summary>
        public static BookMark.BookmarksDataTable Select()
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd;
            SQLiteDataAdapter dataAdapter=null;
            try
            {
                
            cnn.Open();
            String SQLquery =
                "SELECT Bookmarks.*, Categories.Name as Category " +
                " FROM Bookmarks INNER JOIN Categories ON bookmarks.idcategory = categories.id "+
                " WHERE Categories.IdUser=@IdUser"+
                " ORDER BY Name";

            cmd = new SQLiteCommand(SQLquery, cnn);
            cmd.Parameters.AddWithValue("IdUser", BookMarkManager.Common.Authentication.IdUser.ToString());
            dataAdapter = new SQLiteDataAdapter(cmd);
            BookMark.BookmarksDataTable BookmarkTable = new BookMark.BookmarksDataTable();
            // Fill adds rows to the freshly created typed table, so each call returns a new table
            // with no rows left over from earlier calls.
            dataAdapter.Fill(BookmarkTable);

            return BookmarkTable;
            }
            finally
            {
             if (dataAdapter!=null) dataAdapter.Dispose();
             if (cnn != null)
             {

                 cnn.Close();
                 cnn.Dispose();
             }
            }
        }


        /// <summary>
        /// Filters bookmarks inside one category, optionally by name prefix and by
        /// short-description substring. It does not filter by user. WHERE 1=1 lets each optional
        /// condition be appended with a leading AND.
        /// </summary>
        public static BookMark.BookmarksDataTable Select(Guid idCategory, string name, string shortDescription)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd;
            SQLiteDataAdapter dataAdapter=null;
            try
            {
            cnn.Open();
            String SQLquery =
                " SELECT Bookmarks.*, Categories.Name AS Category " +
                " FROM Bookmarks INNER JOIN Categories ON Bookmarks.IdCategory = Categories.Id"+
                " WHERE 1=1 ";

            cmd = new SQLiteCommand(SQLquery, cnn);
            
            SQLquery += " AND IdCategory=@IdCategory ";
            cmd.Parameters.AddWithValue("IdCategory", idCategory.ToString());
            // An empty string skips a filter. A null name is not empty, so it becomes the pattern
            // "%", which matches every non-null Name.
            if (name != string.Empty)
            {
               SQLquery += " AND Bookmarks.Name LIKE @Name ";
               // Matches names that start with the input. For example "Go" becomes "Go%" and
               // matches "Google" and "Go". SQLite's LIKE ignores ASCII case, and a % or _ inside
               // the input also acts as a wildcard.
               cmd.Parameters.AddWithValue("Name", name + "%");
            }
           if (shortDescription != string.Empty)
           {
               SQLquery += " AND ShortDescription LIKE @ShortDescription ";
               // Wrapped on both sides, so "news" becomes "%news%" and matches the text anywhere
               // in ShortDescription.
               cmd.Parameters.AddWithValue("ShortDescription", "%"+shortDescription+"%");
           }

           // Without this assignment the command would still run the base text, and the filter
           // parameters would be bound to nothing.
           cmd.CommandText = SQLquery;
           dataAdapter = new SQLiteDataAdapter(cmd);
           BookMark.BookmarksDataTable BookmarkTable = new BookMark.BookmarksDataTable();
           dataAdapter.Fill(BookmarkTable);

            return BookmarkTable;
            }
            finally
            {
             if (dataAdapter!=null) dataAdapter.Dispose();
             if (cnn != null)
             {

                 cnn.Close();
                 cnn.Dispose();
             }
            }
        }




        /// <summary>
        /// Sets only the AuthenticationData column of one bookmark and leaves the other columns as
        /// they are. An empty xmldata is stored as NULL instead of an empty string. An unknown Id
        /// updates nothing and raises no error.
        /// </summary>
        public static void SaveAuthenticationData(Guid idBookmark, string xmldata)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd=null;
            try
            {

                
                cnn.Open();
                String strSQLcommand =
                "UPDATE BookMarks SET " +
                " AuthenticationData= @AuthenticationData " +
                " WHERE Id = @Id";
                cmd = new SQLiteCommand(strSQLcommand, cnn);
                cmd.Parameters.AddWithValue("Id", idBookmark.ToString());
                
                if (xmldata!=string.Empty) cmd.Parameters.AddWithValue("AuthenticationData", xmldata); else
                    cmd.Parameters.AddWithValue("AuthenticationData", System.DBNull.Value);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null)
                {

                    cmd.Dispose();
                }
                if (cnn != null)
                {

                    cnn.Close();
                    cnn.Dispose();
                }
            }        
        }

        public static void Update(BookMark.BookmarksRow rowBookmark)
        { 
        String connectionString = DataConfig.ConnectionString;
         SQLiteConnection cnn = new SQLiteConnection(connectionString);
         SQLiteCommand cmd=null;
        try
        {
        cnn.Open();
        String strSQLcommand =
            "UPDATE BookMarks SET " +
            " Id = @Id, " +
            " URL = @URL, " +
            "  Rating= @Rating, " +
            " NrVisits = @NrVisits, " +
            " CheckUrl = @CheckUrl, " +
            " ShortDescription = @ShortDescription, " +
            " LongDescription = @LongDescription, " +
            " SupportEmail = @SupportEmail, " +
            " IdCategory = @IdCategory, " +
            " Name = @Name, " +
            " LastAccess = @LastAccess, " +
            " Username = @Username, " +
            " Password = @Password " +
            " WHERE Id = @Id";

        cmd = new SQLiteCommand(strSQLcommand, cnn);


        // @Id serves both the SET clause and the WHERE clause, so one parameter covers both.
        cmd.Parameters.AddWithValue("Id", rowBookmark.Id.ToString());
        if (!rowBookmark.IsURLNull()) cmd.Parameters.AddWithValue("@URL", rowBookmark.URL); else cmd.Parameters.AddWithValue("@URL", System.DBNull.Value);
        if (!rowBookmark.IsRatingNull()) cmd.Parameters.AddWithValue("@Rating", rowBookmark.Rating); else cmd.Parameters.AddWithValue("@Rating", System.DBNull.Value);
        if (!rowBookmark.IsNrVisitsNull()) cmd.Parameters.AddWithValue("@NrVisits", rowBookmark.NrVisits); else cmd.Parameters.AddWithValue("@NrVisits", System.DBNull.Value);
        if (!rowBookmark.IsCheckUrlNull()) cmd.Parameters.AddWithValue("@CheckUrl", rowBookmark.CheckUrl); else cmd.Parameters.AddWithValue("@CheckUrl", System.DBNull.Value);
        if (!rowBookmark.IsShortDescriptionNull()) cmd.Parameters.AddWithValue("@ShortDescription", rowBookmark.ShortDescription); else cmd.Parameters.AddWithValue("@ShortDescription", System.DBNull.Value);
        if (!rowBookmark.IsLongDescriptionNull()) cmd.Parameters.AddWithValue("@LongDescription", rowBookmark.LongDescription); else cmd.Parameters.AddWithValue("@LongDescription", System.DBNull.Value);
        if (!rowBookmark.IsSupportEmailNull()) cmd.Parameters.AddWithValue("@SupportEmail",rowBookmark.SupportEmail); else cmd.Parameters.AddWithValue("@SupportEmail",System.DBNull.Value);
        // A null IdCategory here detaches the bookmark from every category, just as ChangeCategory
        // does with Guid.Empty.
        if (!rowBookmark.IsIdCategoryNull()) cmd.Parameters.AddWithValue("@IdCategory", rowBookmark.IdCategory.ToString()); else cmd.Parameters.AddWithValue("@IdCategory", System.DBNull.Value);
        // Read without an Is...Null check, so the row must carry a Name, as in Insert.
        cmd.Parameters.AddWithValue("@Name", rowBookmark.Name);
        if (!rowBookmark.IsLastAccessNull()) cmd.Parameters.AddWithValue("@LastAccess", rowBookmark.LastAccess); else cmd.Parameters.AddWithValue("@LastAccess", System.DBNull.Value);
        if (!rowBookmark.IsUsernameNull()) cmd.Parameters.AddWithValue("@Username", rowBookmark.Username); else cmd.Parameters.AddWithValue("@Username", System.DBNull.Value);
        if (!rowBookmark.IsPasswordNull()) cmd.Parameters.AddWithValue("@Password", rowBookmark.Password); else cmd.Parameters.AddWithValue("@Password", System.DBNull.Value);

        cmd.ExecuteNonQuery();
        }
        finally
        {
            if (cmd != null)
            {

                cmd.Dispose();
            }
            if (cnn != null)
            {

                cnn.Close();
                cnn.Dispose();
            }

        }
        }

        /// <summary>
        /// Lists the bookmarks of one category, ordered by name, straight from the Bookmarks table
        /// with no join and no user filter. For that reason it also finds bookmarks whose
        /// IdCategory is NULL, which every joined query misses.
        /// </summary>
        internal static BookMark.BookmarksDataTable Select(Guid idCategory)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd;
            SQLiteDataAdapter dataAdapter=null;
            try{
                
            cnn.Open();
            // IS behaves like = for a non-null value and also matches NULL, so one query text
            // serves both branches below.
            String SQLquery =
                "SELECT * FROM Bookmarks " +
                " WHERE IdCategory IS @IdCategory " +
                " ORDER BY Name";

            cmd = new SQLiteCommand(SQLquery, cnn);
            // Guid.Empty is sent as DBNull rather than as the all-zero Guid string, and IS matches
            // it to the bookmarks that have no category.
            if (idCategory!= Guid.Empty) cmd.Parameters.AddWithValue("IdCategory", idCategory.ToString()); else
                cmd.Parameters.AddWithValue("IdCategory", System.DBNull.Value);
            dataAdapter = new SQLiteDataAdapter(cmd);
            BookMark.BookmarksDataTable BookmarkTable = new BookMark.BookmarksDataTable();
            dataAdapter.Fill(BookmarkTable);

            return BookmarkTable;

            }
            finally
            {
             if (dataAdapter!=null) dataAdapter.Dispose();
             if (cnn != null)
             {

                 cnn.Close();
                 cnn.Dispose();
             }
            }
        }

        /// <summary>
        /// Moves a bookmark to another category. Guid.Empty stores NULL, which makes the bookmark
        /// reachable only through Select(Guid.Empty).
        /// </summary>
        internal static void ChangeCategory(Guid idBookmark, Guid idParentCategory)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd=null;
            
            try
            {
            cnn.Open();

            String strSQLcommand =
            "UPDATE BookMarks SET " +
            " IdCategory = @IdCategory " +
            " WHERE Id = @Id";
            
            cmd = new SQLiteCommand(strSQLcommand, cnn);

            cmd.Parameters.AddWithValue("Id", idBookmark.ToString());
            
            if (idParentCategory != Guid.Empty) 
                cmd.Parameters.AddWithValue("@IdCategory", idParentCategory.ToString()); 
            else 
                cmd.Parameters.AddWithValue("@IdCategory", System.DBNull.Value);

            cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null)
                {

                    cmd.Dispose();
                }
                if (cnn != null)
                {

                    cnn.Close();
                    cnn.Dispose();
                }

            }
        }


        /// <summary>
        /// Returns the current user's bookmarks whose Name equals the input exactly, with no LIKE
        /// and no wildcards. It uses the same join and user filter as SelectDuplicatiByName, so a
        /// Name from that result lists exactly the bookmarks counted in its row. The table is typed
        /// BookmarksDataTable but returned as DataTable.
        /// </summary>
        internal static DataTable SelectByName(string name)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd;
            SQLiteDataAdapter dataAdapter=null;
            try{

            cnn.Open();
            String SQLquery =
                "SELECT Bookmarks.*, Categories.Name as Category FROM Bookmarks " +
                " inner join categories on bookmarks.idcategory = categories.id " +
                " WHERE Categories.IdUser=@IdUser"+
                 " AND Bookmarks.Name = @Name "+
                 " ORDER BY Bookmarks.Name";
            cmd = new SQLiteCommand(SQLquery, cnn);
            cmd.Parameters.AddWithValue("IdUser", BookMarkManager.Common.Authentication.IdUser.ToString());
            // Passed as given, so a null name binds no usable value and an empty string matches
            // only empty names.
            cmd.Parameters.AddWithValue("Name", name);
            dataAdapter = new SQLiteDataAdapter(cmd);
            BookMark.BookmarksDataTable BookmarkTable = new BookMark.BookmarksDataTable();
            dataAdapter.Fill(BookmarkTable);

           
            return BookmarkTable;
            }
            finally
            {
             if (dataAdapter!=null) dataAdapter.Dispose();
             if (cnn != null)
             {

                 cnn.Close();
                 cnn.Dispose();
             }
            }
        }

        /// <summary>
        /// Returns the current user's bookmarks whose URL equals the input exactly, as a typed
        /// table. SQLite treats Url and URL as the same column.
        /// </summary>
        internal static BookMark.BookmarksDataTable SelectByUrl(string url)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd;
            SQLiteDataAdapter dataAdapter=null;
            
            try
            {
            cnn.Open();
           
            String SQLquery =
                 "SELECT Bookmarks.*, Categories.Name AS Category FROM Bookmarks " +
                " inner join categories on bookmarks.idcategory = categories.id "+
                " WHERE Categories.IdUser=@IdUser"+
                 " AND Bookmarks.Url= @Url "+
                 " ORDER BY Bookmarks.Name";
            
            cmd = new SQLiteCommand(SQLquery, cnn);
            cmd.Parameters.AddWithValue("IdUser", BookMarkManager.Common.Authentication.IdUser.ToString());
            cmd.Parameters.AddWithValue("Url", url);
            dataAdapter = new SQLiteDataAdapter(cmd);
            BookMark.BookmarksDataTable BookmarkTable = new BookMark.BookmarksDataTable();
            dataAdapter.Fill(BookmarkTable);

            return BookmarkTable;
            }
            finally
            {
             if (dataAdapter!=null) dataAdapter.Dispose();
             if (cnn != null)
             {

                 cnn.Close();
                 cnn.Dispose();
             }
            }
        }

        
        /// <summary>
        /// Runs the same user-scoped exact URL match as SelectByUrl but returns the table as a
        /// plain DataTable, and it is public.
        /// </summary>
        public static DataTable SelectByAddress(string address)
        { 
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd;
            SQLiteDataAdapter dataAdapter=null;
            try{

            cnn.Open();
           
            String SQLquery =
                 "SELECT Bookmarks.*, Categories.Name as Category FROM Bookmarks " +
                " inner join categories on bookmarks.idcategory = categories.id " +
                " WHERE Categories.IdUser=@IdUser"+
                 " AND Bookmarks.URL = @Url "+
                 " ORDER BY Bookmarks.Name";
            
            cmd = new SQLiteCommand(SQLquery, cnn);
            cmd.Parameters.AddWithValue("IdUser", BookMarkManager.Common.Authentication.IdUser.ToString());
            // The parameter is named Url to match @Url in the query text, even though the column
            // is written URL.
            cmd.Parameters.AddWithValue("Url", address);
            dataAdapter = new SQLiteDataAdapter(cmd);
            BookMark.BookmarksDataTable BookmarkTable = new BookMark.BookmarksDataTable();
            dataAdapter.Fill(BookmarkTable);

           
            return BookmarkTable;
            }
            finally
            {
             if (dataAdapter!=null) dataAdapter.Dispose();
             if (cnn != null)
             {

                 cnn.Close();
                 cnn.Dispose();
             }
            }
        }


        
        /// <summary>
        /// Stores nrVisits as the new absolute count rather than adding to the old one. The caller
        /// must pass the incremented value, for example 5 when the stored count is 4.
        /// </summary>
        public static void UpdateNrVisits(Guid idBookmark, int nrVisits)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd = null;
            try
            {
                // The statement text does not depend on the connection, so building it before Open
                // changes nothing.
                String strSQLcommand =
               "UPDATE BookMarks SET " +
               " NrVisits = @NrVisits " +
               " WHERE Id = @Id";
                cnn.Open();
                cmd = new SQLiteCommand(strSQLcommand, cnn);
                cmd.Parameters.AddWithValue("Id", idBookmark.ToString());
                cmd.Parameters.AddWithValue("NrVisits", nrVisits);
                cmd.ExecuteNonQuery();

            }
            finally
            {
                if (cmd != null)
                {

                    cmd.Dispose();
                }
                if (cnn != null)
                {

                    cnn.Close();
                    cnn.Dispose();
                }
            }
        
        }

        /// <summary>
        /// Stamps one bookmark's LastAccess with the current time and leaves the visit count alone.
        /// UpdateNrVisits changes the count separately.
        /// </summary>
        public static void UpdateLastAccess(Guid idBookmark)
        {
            String connectionString = DataConfig.ConnectionString;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd = null;
            try
            {
                String strSQLcommand =
               "UPDATE BookMarks SET " +
               " LastAccess = @LastAccess " +
               " WHERE Id = @Id";
                cnn.Open();
                cmd = new SQLiteCommand(strSQLcommand, cnn);
                cmd.Parameters.AddWithValue("Id", idBookmark.ToString());
                // DateTime.Now is local time taken at the moment of the call, and the provider
                // stores it in its own DateTime format.
                cmd.Parameters.AddWithValue("LastAccess", DateTime.Now);
                cmd.ExecuteNonQuery();

            }
            finally
            {
                if (cmd != null)
                {

                    cmd.Dispose();
                }
                if (cnn != null)
                {

                    cnn.Close();
                    cnn.Dispose();
                }
            }
        
        }
    }
}
