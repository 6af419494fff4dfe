/*
 * These are xUnit tests for the bookmark and category data layer and for the favorites folder
 * importer. The data tests build their rows with AddCategory and AddBookmark inherited from
 * TestDatabase. They show that ownership is per user by setting Authentication.IdUser to a new
 * Guid before adding another user's rows; the lookups then see only that user's data. The importer
 * test reaches the importer's private static members by reflection: InitDataTable must run before
 * GetBookmark, whose rows are then read from the dtFavoriti field.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using BookMarkManager.Common;
using BookMarkManager.DataLayer;
using BookMarkManager.ImportExport;
using Xunit;

namespace BookMarkManager.Tests
{
    public class BookmarkDBTests : TestDatabase
    {
        [Fact]
        public void InsertThenSelectByIdReturnsTheRowWithItsCategoryName()
        {
            Guid news = AddCategory("News", Guid.Empty);
            BookMark.BookmarksRow added = AddBookmark("Daily", "http://daily.example/", news);

            // SelectByID also returns the category's name in the Category column.
            BookMark.BookmarksRow row = BookmarkDB.SelectByID(added.Id);

            Assert.Equal("Daily", row.Name);
            Assert.Equal("http://daily.example/", row.URL);
            Assert.Equal(news, row.IdCategory);
            Assert.Equal("News", row["Category"]);
        }

        [Fact]
        public void SelectFiltersByNamePrefixAndDescriptionSubstring()
        {
            Guid news = AddCategory("News", Guid.Empty);
            BookMark.BookmarksRow google = AddBookmark("google", "http://g/", news);
            // Update is needed to store the description changed on the row.
            google.ShortDescription = "web search engine";
            BookmarkDB.Update(google);
            AddBookmark("my goo", "http://m/", news);
            AddBookmark("google", "http://other/", AddCategory("Other", Guid.Empty));

            // Empty strings apply no filter, so the two bookmarks in News come back and the third,
            // in Other, does not.
            Assert.Equal(2, BookmarkDB.Select(news, string.Empty, string.Empty).Rows.Count);
            // The name filter is a prefix, so "goo" matches "google" but not "my goo".
            Assert.Equal(new[] { "google" }, Names(BookmarkDB.Select(news, "goo", string.Empty)));
            // The description filter is a substring, so "search" is found inside "web search
            // engine".
            Assert.Equal(new[] { "google" }, Names(BookmarkDB.Select(news, string.Empty, "search")));
            // Both filters must hold: "my goo" matches the name but has no description containing
            // "search".
            Assert.Empty(BookmarkDB.Select(news, "my", "search").Rows);
        }

        [Fact]
        public void DuplicatesAreCountedOnlyAmongTheCurrentUsersBookmarks()
        {
            Guid mine = AddCategory("Mine", Guid.Empty);
            AddBookmark("News", "http://a/", mine);
            AddBookmark("News", "http://a/", mine);
            AddBookmark("Mail", "http://b/", mine);
            // Under another user, the same name and address as "Mail" appear once more, and that
            // must not count as a duplicate.
            Authentication.IdUser = Guid.NewGuid();
            Guid theirs = AddCategory("Theirs", Guid.Empty);
            AddBookmark("Mail", "http://b/", theirs);
            // The user goes back to Guid.Empty, whose queries see the first three rows.
            Authentication.IdUser = Guid.Empty;

            DataTable byName = BookmarkDB.SelectDuplicatiByName();
            DataTable byUrl = BookmarkDB.SelectDuplicatiByURL();

            Assert.Single(byName.Rows);
            Assert.Equal("News", byName.Rows[0]["Name"]);
            // The count is read as a 64-bit integer, so the expected value is 2L.
            Assert.Equal(2L, byName.Rows[0]["Nr"]);
            Assert.Single(byUrl.Rows);
            Assert.Equal("http://a/", byUrl.Rows[0]["Address"]);
        }

        [Fact]
        public void UpdateKeepsAuthenticationDataAndAnEmptyStringClearsIt()
        {
            BookMark.BookmarksRow row = AddBookmark("Bank", "http://bank/", AddCategory("Money", Guid.Empty));
            // Authentication data is saved by its own call, apart from Update.
            BookmarkDB.SaveAuthenticationData(row.Id, "<data />");

            row.Name = "My bank";
            // Update changes the name and leaves the saved data in place.
            BookmarkDB.Update(row);

            BookMark.BookmarksRow saved = BookmarkDB.SelectByID(row.Id);
            Assert.Equal("My bank", saved.Name);
            Assert.Equal("<data />", saved["AuthenticationData"]);
            // An empty string is stored as null, not as an empty value.
            BookmarkDB.SaveAuthenticationData(row.Id, string.Empty);
            Assert.Equal(DBNull.Value, BookmarkDB.SelectByID(row.Id)["AuthenticationData"]);
        }

        [Fact]
        public void DeleteAndChangeCategoryActOnTheOneBookmark()
        {
            Guid news = AddCategory("News", Guid.Empty);
            Guid sport = AddCategory("Sport", Guid.Empty);
            BookMark.BookmarksRow gone = AddBookmark("Gone", "http://gone/", news);
            BookMark.BookmarksRow moved = AddBookmark("Moved", "http://moved/", news);

            BookmarkDB.Delete(gone);
            BookmarkDB.ChangeCategory(moved.Id, sport);

            Assert.Empty(BookmarkDB.Select(news).Rows);
            Assert.Equal(new[] { "Moved" }, Names(BookmarkDB.Select(sport)));
            // Guid.Empty is accepted as a category, and Select(Guid.Empty) finds the bookmark
            // there.
            BookmarkDB.ChangeCategory(moved.Id, Guid.Empty);
            Assert.Equal(new[] { "Moved" }, Names(BookmarkDB.Select(Guid.Empty)));
        }

        [Fact]
        public void UpdateNrVisitsAndUpdateLastAccessStoreTheVisit()
        {
            BookMark.BookmarksRow row = AddBookmark("Daily", "http://daily/", AddCategory("News", Guid.Empty));
            // The one-second window on either side allows for the clock's resolution and the
            // test's own running time.
            DateTime before = DateTime.Now.AddSeconds(-1);

            // UpdateNrVisits stores the value given rather than adding to it, so 7 is read back.
            BookmarkDB.UpdateNrVisits(row.Id, 7);
            BookmarkDB.UpdateLastAccess(row.Id);

            BookMark.BookmarksRow saved = BookmarkDB.SelectByID(row.Id);
            Assert.Equal(7, saved.NrVisits);
            Assert.InRange(saved.LastAccess, before, DateTime.Now.AddSeconds(1));
        }

        [Fact]
        public void LookupsByUrlAddressAndNameSeeOnlyTheCurrentUsersBookmarks()
        {
            AddBookmark("Shared", "http://shared/", AddCategory("Mine", Guid.Empty));
            Authentication.IdUser = Guid.NewGuid();
            AddBookmark("Shared", "http://shared/", AddCategory("Theirs", Guid.Empty));

            // Both users have the same URL, but only the second user's, in "Theirs", is found.
            Assert.Equal("Theirs", BookmarkDB.SelectByUrl("http://shared/")[0]["Category"]);
            Assert.Single(BookmarkDB.SelectByAddress("http://shared/").Rows);
            Assert.Single(BookmarkDB.SelectByName("Shared").Rows);
            Assert.Single(BookmarkDB.Select().Rows);
            // Without the trailing slash nothing matches.
            Assert.Empty(BookmarkDB.SelectByUrl("http://shared").Rows);
        }
    }

    public class CategoryDBTests : TestDatabase
    {
        [Fact]
        public void SelectReturnsOnlyTheCurrentUsersCategories()
        {
            AddCategory("Mine", Guid.Empty);
            Authentication.IdUser = Guid.NewGuid();
            AddCategory("Theirs", Guid.Empty);

            Assert.Equal(new[] { "Theirs" }, Names(CategoryDB.Select()));
        }

        [Fact]
        public void DeleteRemovesChildrenAtEveryDepthAndTheirBookmarks()
        {
            // The setup is a chain Top, Child, GrandChild holding one bookmark at the bottom, plus
            // an unrelated Other holding another.
            Guid top = AddCategory("Top", Guid.Empty);
            Guid child = AddCategory("Child", top);
            Guid grandChild = AddCategory("GrandChild", child);
            Guid other = AddCategory("Other", Guid.Empty);
            AddBookmark("Deep", "http://deep/", grandChild);
            AddBookmark("Kept", "http://kept/", other);

            // Delete takes a CategoriesRow, so Top's row is picked out of Select; Single fails if
            // that row is missing or repeated.
            CategoryDB.Delete(CategoryDB.Select().Rows.Cast<BookMark.CategoriesRow>().Single(r => r.Id == top));

            Assert.Equal(new[] { "Other" }, Names(CategoryDB.Select()));
            // Only Other and its bookmark "Kept" are left; both descendants of Top and the
            // bookmark two levels down are gone.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM Bookmarks"));
        }

        [Fact]
        public void ChangeParentCategoryWithGuidEmptyMovesToTopLevel()
        {
            Guid top = AddCategory("Top", Guid.Empty);
            Guid child = AddCategory("Child", top);
            Guid other = AddCategory("Other", Guid.Empty);

            CategoryDB.ChangeParentCategory(child, other);
            Assert.Equal(other, Category(child).IdParentCategory);
            CategoryDB.ChangeParentCategory(child, Guid.Empty);
            // A Guid.Empty parent is stored as null, which makes the category top-level.
            Assert.True(Category(child).IsIdParentCategoryNull());
        }

        private static BookMark.CategoriesRow Category(Guid id)
        {
            return CategoryDB.Select().Rows.Cast<BookMark.CategoriesRow>().Single(r => r.Id == id);
        }
    }

    public class BookmarkImporterIETests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, which
        /// Dispose removes with its contents.
        /// </summary>
        private readonly string favorites = Path.Combine(Path.GetTempPath(), "Favorites-" + Guid.NewGuid());

        public void Dispose()
        {
            Directory.Delete(favorites, true);
        }

        [Fact]
        public void TheFolderWalkImportsEachFolderAndUrlFileAndSkipsOtherFiles()
        {
            Directory.CreateDirectory(Path.Combine(favorites, "Links"));
            // Only Mail.url and Home.url carry a URL= line. desktop.ini is not a .url file, and
            // Empty.url and Short.url have no URL= line, so none of those three gives a bookmark.
            File.WriteAllText(Path.Combine(favorites, "Links", "Mail.url"), "[InternetShortcut]\r\nURL=http://mail.example/\r\n");
            File.WriteAllText(Path.Combine(favorites, "desktop.ini"), "[.ShellClassInfo]\r\nLocalizedResourceName=Favorites\r\n");
            File.WriteAllText(Path.Combine(favorites, "Empty.url"), string.Empty);
            File.WriteAllText(Path.Combine(favorites, "Short.url"), "[InternetShortcut]\r\nUR\r\n");
            File.WriteAllText(Path.Combine(favorites, "Home.url"), "[DEFAULT]\r\nBASEURL=http://home.example/\r\n[InternetShortcut]\r\nURL=http://home.example/\r\n");
            Type importer = typeof(BookmarkImporterIE);
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
            // InitDataTable creates dtFavoriti, which GetBookmark fills; the root is walked with
            // Guid.Empty as its parent.
            importer.GetMethod("InitDataTable", flags).Invoke(null, null);
            importer.GetMethod("GetBookmark", flags).Invoke(null, new object[] { favorites, Guid.Empty });
            DataTable table = (DataTable)importer.GetField("dtFavoriti", flags).GetValue(null);

            // Each folder becomes a row with no Bookmark, named after the folder, so the root
            // takes the temp folder's name.
            DataRow root = table.Select("CategoryName = '" + Path.GetFileName(favorites) + "' AND Bookmark IS NULL").Single();
            DataRow links = table.Select("CategoryName = 'Links' AND Bookmark IS NULL").Single();
            DataRow mail = table.Select("Bookmark = 'Mail'").Single();
            DataRow home = table.Select("Bookmark = 'Home'").Single();
            // The Guid.Empty parent given for the root is stored as DBNull.
            Assert.Equal(DBNull.Value, root["IdParentCategory"]);
            Assert.Equal(root["IdCategory"], links["IdParentCategory"]);
            Assert.Equal(links["IdCategory"], mail["IdCategory"]);
            Assert.Equal("http://mail.example/", mail["URL"]);
            Assert.Equal(root["IdCategory"], home["IdCategory"]);
            Assert.Equal("http://home.example/", home["URL"]);
            // Only Mail and Home become bookmarks, each under the folder that held its file.
            Assert.Equal(2, table.Select("Bookmark IS NOT NULL").Length);
        }
    }
}
