/*
 * Defines the DataSet's typed tables and rows. TypedTable links a DataTable to its row class, so
 * rows that NewRow creates are BookmarksRow or CategoriesRow objects. Each row class exposes its
 * columns as typed properties that cast the stored value. The table constructors create the
 * columns that those properties read. The Is...Null methods let a caller check for DBNull first,
 * because a getter's cast throws InvalidCastException on a null value.
 */
using System;
using System.Data;

namespace BookMarkManager.DataLayer
{
    /// <summary>
    /// Typed DataSet of the bookmark database: the Bookmarks and Categories tables with the
    /// columns the data layer and the controls use. Columns that a query adds beyond these, such
    /// as Category or AuthenticationData, are added by the adapter that fills the table.
    /// </summary>
    public class BookMark : DataSet
    {
        /// <summary>
        /// A table whose rows are of the typed row class TRow.
        /// </summary>
        public class TypedTable<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// The derived table supplies this factory because the base class cannot construct TRow
            /// itself; the row constructors take a DataRowBuilder and are internal.
            /// </summary>
            private readonly Func<DataRowBuilder, TRow> newRow;

            protected TypedTable(string name, Func<DataRowBuilder, TRow> newRow) : base(name)
            {
                this.newRow = newRow;
            }

            /// <summary>
            /// The cast holds only because every row comes from NewRowFromBuilder.
            /// </summary>
            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            /// <summary>
            /// Reports TRow as the row type, matching what NewRowFromBuilder creates.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// DataTable.NewRow calls this, so every row built for the table is a TRow; the casts
            /// in NewBookmarksRow, NewCategoriesRow and the indexer rely on it.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return newRow(builder);
            }
        }

        /// <summary>
        /// No key or default values are set, so a new row starts with every column DBNull; FormBook
        /// checks each one before it reads.
        /// </summary>
        public class BookmarksDataTable : TypedTable<BookmarksRow>
        {
            public BookmarksDataTable() : base("Bookmarks", builder => new BookmarksRow(builder))
            {
                Columns.Add("Id", typeof(Guid));
                Columns.Add("URL", typeof(string));
                Columns.Add("Rating", typeof(int));
                Columns.Add("NrVisits", typeof(int));
                Columns.Add("CheckUrl", typeof(bool));
                Columns.Add("ShortDescription", typeof(string));
                Columns.Add("LongDescription", typeof(string));
                Columns.Add("SupportEmail", typeof(string));
                Columns.Add("IdCategory", typeof(Guid));
                Columns.Add("Name", typeof(string));
                Columns.Add("LastAccess", typeof(DateTime));
                Columns.Add("Username", typeof(string));
                Columns.Add("Password", typeof(string));
            }

            /// <summary>
            /// The row is only created, not added; the caller decides whether it goes into Rows.
            /// </summary>
            public BookmarksRow NewBookmarksRow()
            {
                return (BookmarksRow)NewRow();
            }
        }

        public class BookmarksRow : DataRow
        {
            internal BookmarksRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each getter casts the raw value and throws on DBNull; each setter stores the value
            /// as given.
            /// </summary>
            public Guid Id { get { return (Guid)this["Id"]; } set { this["Id"] = value; } }
            public string URL { get { return (string)this["URL"]; } set { this["URL"] = value; } }
            public int Rating { get { return (int)this["Rating"]; } set { this["Rating"] = value; } }
            public int NrVisits { get { return (int)this["NrVisits"]; } set { this["NrVisits"] = value; } }
            public bool CheckUrl { get { return (bool)this["CheckUrl"]; } set { this["CheckUrl"] = value; } }
            public string ShortDescription { get { return (string)this["ShortDescription"]; } set { this["ShortDescription"] = value; } }
            public string LongDescription { get { return (string)this["LongDescription"]; } set { this["LongDescription"] = value; } }
            public string SupportEmail { get { return (string)this["SupportEmail"]; } set { this["SupportEmail"] = value; } }
            public Guid IdCategory { get { return (Guid)this["IdCategory"]; } set { this["IdCategory"] = value; } }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public DateTime LastAccess { get { return (DateTime)this["LastAccess"]; } set { this["LastAccess"] = value; } }
            public string Username { get { return (string)this["Username"]; } set { this["Username"] = value; } }
            public string Password { get { return (string)this["Password"]; } set { this["Password"] = value; } }

            /// <summary>
            /// Id and Name have no typed null check; FormBook uses IsNull("Name") directly for the
            /// name.
            /// </summary>
            public bool IsURLNull() { return IsNull("URL"); }
            public bool IsRatingNull() { return IsNull("Rating"); }
            public bool IsNrVisitsNull() { return IsNull("NrVisits"); }
            public bool IsCheckUrlNull() { return IsNull("CheckUrl"); }
            public bool IsShortDescriptionNull() { return IsNull("ShortDescription"); }
            public bool IsLongDescriptionNull() { return IsNull("LongDescription"); }
            public bool IsSupportEmailNull() { return IsNull("SupportEmail"); }
            public bool IsIdCategoryNull() { return IsNull("IdCategory"); }
            public bool IsLastAccessNull() { return IsNull("LastAccess"); }
            public bool IsUsernameNull() { return IsNull("Username"); }
            public bool IsPasswordNull() { return IsNull("Password"); }
        }

        /// <summary>
        /// IdParentCategory is null for a top level category. IdUser scopes the row to a user, and
        /// CategoryDB.Select filters on it.
        /// </summary>
        public class CategoriesDataTable : TypedTable<CategoriesRow>
        {
            public CategoriesDataTable() : base("Categories", builder => new CategoriesRow(builder))
            {
                Columns.Add("Id", typeof(Guid));
                Columns.Add("Name", typeof(string));
                Columns.Add("IdParentCategory", typeof(Guid));
                Columns.Add("IdUser", typeof(Guid));
            }

            public CategoriesRow NewCategoriesRow()
            {
                return (CategoriesRow)NewRow();
            }
        }

        public class CategoriesRow : DataRow
        {
            internal CategoriesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public Guid Id { get { return (Guid)this["Id"]; } set { this["Id"] = value; } }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public Guid IdParentCategory { get { return (Guid)this["IdParentCategory"]; } set { this["IdParentCategory"] = value; } }
            public Guid IdUser { get { return (Guid)this["IdUser"]; } set { this["IdUser"] = value; } }

            /// <summary>
            /// This is the only nullable column with a check. TreeCategory and CategoryDB both read
            /// a null here as Guid.Empty.
            /// </summary>
            public bool IsIdParentCategoryNull() { return IsNull("IdParentCategory"); }
        }
    }
}
