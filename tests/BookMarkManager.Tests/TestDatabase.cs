/*
 * Gives every test a database file of its own, created by the program's own schema, plus helpers
 * that insert rows, read values and reach private members by reflection. Tests run one at a time
 * because the user id, connection string and search service URL are static and shared by all
 * tests. The constructor points the program at the new file, and Dispose resets the user and
 * deletes the file.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BookMarkManager.Common;
using BookMarkManager.DataLayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BookMarkManager.Tests
{
    /// <summary>
    /// Gives each test a fresh database file that the program's own schema creates, and the
    /// small steps the tests repeat.
    /// </summary>
    public abstract class TestDatabase : IDisposable
    {
        /// <summary>
        /// A new GUID in the name gives each test instance its own file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "bkm-" + Guid.NewGuid() + ".db");

        protected TestDatabase()
        {
            // The empty user id is also written into every category that AddCategory inserts.
            Authentication.IdUser = Guid.Empty;
            // BinaryGUID=False makes System.Data.SQLite store GUIDs as text rather than as blobs.
            DataConfig.ConnectionString = "Data Source=" + file + ";BinaryGUID=False";
            DataConfig.CreateDatabase();
        }

        public virtual void Dispose()
        {
            Authentication.IdUser = Guid.Empty;
            // Pooled connections can still hold the file open, so they are released before it is
            // deleted.
            SQLiteConnection.ClearAllPools();
            File.Delete(file);
        }

        protected static Guid AddCategory(string name, Guid idParent)
        {
            BookMark.CategoriesRow row = new BookMark.CategoriesDataTable().NewCategoriesRow();
            row.Id = Guid.NewGuid();
            row.Name = name;
            // Guid.Empty means a top-level category, and in that case the parent column is left
            // unset.
            if (idParent != Guid.Empty)
                row.IdParentCategory = idParent;
            row.IdUser = Authentication.IdUser;
            CategoryDB.Insert(row);
            return row.Id;
        }

        protected static BookMark.BookmarksRow AddBookmark(string name, string url, Guid idCategory)
        {
            BookMark.BookmarksRow row = new BookMark.BookmarksDataTable().NewBookmarksRow();
            row.Id = Guid.NewGuid();
            row.Name = name;
            row.URL = url;
            row.IdCategory = idCategory;
            row.NrVisits = 0;
            row.Rating = 3;
            BookmarkDB.Insert(row);
            return row;
        }

        protected static string[] Names(DataTable table)
        {
            // The Name column is cast to string, so a null name would throw here.
            return table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray();
        }

        protected static object Scalar(string sql)
        {
            // A separate connection on the current connection string reads the value straight from
            // the file, bypassing the program's data layer.
            using (SQLiteConnection cnn = new SQLiteConnection(DataConfig.ConnectionString))
            {
                cnn.Open();
                return new SQLiteCommand(sql, cnn).ExecuteScalar();
            }
        }

        /// <summary>
        /// A private member of one of the program's controls, as its designer code names it.
        /// </summary>
        protected static T Field<T>(object owner, string name)
        {
            // The lookup covers only instance fields that the owner's runtime type declares
            // itself; an unknown name gives null from GetField and so an exception.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Answers the next dialog of this type once its modal loop shows it.
        /// </summary>
        protected static void AnswerDialog<TForm>(Action<TForm> answer) where TForm : Form
        {
            // A Windows Forms timer ticks on the UI thread, and the message loop inside ShowDialog
            // keeps it ticking, so it must be armed before the blocking call. It stops and
            // disposes itself before answering, so it answers only once. The finally block closes
            // the form if the answer left it open, so the blocked call returns even when the
            // answer throws.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (form == null || !form.Visible)
                    return;
                timer.Stop();
                timer.Dispose();
                try
                {
                    answer(form);
                }
                finally
                {
                    if (form.Visible)
                        form.Close();
                }
            };
            timer.Start();
        }

        protected static void Call(object owner, string name, params object[] args)
        {
            // Finds a non-public instance or static method by name. An exception thrown inside the
            // handler reaches the test wrapped in a TargetInvocationException.
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(owner, args);
        }
    }
}
