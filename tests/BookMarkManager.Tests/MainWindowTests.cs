/*
 * Drives the main window and its category and bookmark controls against a fresh database, and
 * checks the results through the data layer. Each test inserts rows through TestDatabase first and
 * then calls Open, so the window loads them when it is shown. Controls are driven by invoking
 * their private event handlers with reflection. Dialogs are answered by AnswerDialog, which must
 * be set up before the call that opens them, because that call blocks until the modal dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BookMarkManager.Common;
using BookMarkManager.Controls;
using BookMarkManager.DataLayer;
using Xunit;

namespace BookMarkManager.Tests
{
    public class MainWindowTests : TestDatabase
    {
        /// <summary>
        /// A new window is created for each test but stays hidden until Open, so the database can
        /// be filled first.
        /// </summary>
        private readonly bkmManager window = new bkmManager();

        public override void Dispose()
        {
            window.Dispose();
            base.Dispose();
        }

        private void Open()
        {
            window.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Setting SelectedNode is how the tests pick a category, the same change a user click
        /// makes, which the window reacts to by loading that category's bookmarks.
        /// </summary>
        private CategoryTreeNode Select(string name)
        {
            TreeView tree = window.categoryManager.GetTree();
            CategoryTreeNode node = Find(tree.Nodes, name);
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>
        /// Depth-first, pre-order search by node text. It returns the first match, so with
        /// duplicate names the shallower or earlier one wins, and it returns null when no node
        /// matches.
        /// </summary>
        private static CategoryTreeNode Find(TreeNodeCollection nodes, string name)
        {
            foreach (CategoryTreeNode node in nodes)
            {
                if (node.Text == name)
                    return node;
                CategoryTreeNode found = Find(node.Nodes, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        private DataGridView BookmarkGrid
        {
            get { return Field<DataGridView>(window.bookmarksControl, "grigliaBookmarks"); }
        }

        private void SelectBookmark(string name)
        {
            // Every row is set, so an earlier selection is cleared; rows with the same name are
            // all selected.
            foreach (DataGridViewRow row in BookmarkGrid.Rows)
                row.Selected = ((BookMark.BookmarksRow)((System.Data.DataRowView)row.DataBoundItem).Row).Name == name;
        }

        private DragEventArgs Drag(object data, CategoryTreeNode target)
        {
            // Nodes are expanded so the target has real bounds. The drop point is 2 pixels inside
            // its top-left corner, converted to screen coordinates as DragEventArgs carries them.
            target.TreeView.ExpandAll();
            System.Drawing.Point p = target.TreeView.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            // Move is the only allowed effect and the current effect starts as None, so the
            // DragOver handler must set it.
            return new DragEventArgs(new DataObject(data), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.None);
        }

        [Fact]
        public void PickingACategoryLoadsItsBookmarksIntoTheList()
        {
            AddBookmark("Daily", "http://daily/", AddCategory("News", Guid.Empty));
            AddBookmark("Match", "http://match/", AddCategory("Sport", Guid.Empty));
            Open();

            Select("News");

            // Only the picked category's bookmark is listed, not those of the sibling category.
            Assert.Equal(new[] { "Daily" }, Names(window.bookmarksControl.Bookmarks));
        }

        [Fact]
        public void ABookmarkListNarrowerThanItsScrollBarKeepsItsColumn()
        {
            using (BookmarksControl list = new BookmarksControl())
            {
                // A width of 10 is narrower than the grid's scroll bar, so the name column would
                // have no room left.
                list.Width = 10;

                DataGridViewColumn column = Field<DataGridView>(list, "grigliaBookmarks").Columns["colName"];
                // The column stays at its minimum width instead of shrinking below it.
                Assert.Equal(column.MinimumWidth, column.Width);
            }
        }

        [Fact]
        public void LoadDataBuildsTheHierarchyUnderARootWithNoCategory()
        {
            Guid top = AddCategory("Top", Guid.Empty);
            AddCategory("GrandChild", AddCategory("Child", top));
            AddCategory("Other", Guid.Empty);
            TreeCategory tree = new TreeCategory();
            tree.Data = CategoryDB.Select();

            tree.LoadData();

            // A single root node without a category holds all top-level categories.
            CategoryTreeNode root = (CategoryTreeNode)Assert.Single(tree.Nodes);
            Assert.Null(root.Category);
            // Top-level categories appear in name order, so Top is at index 1 and its Child and
            // GrandChild are reached by descending from there.
            Assert.Equal(new[] { "Other", "Top" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("GrandChild", root.Nodes[1].Nodes[0].Nodes[0].Text);
            // Four categories give four names; the root adds none.
            Assert.Equal(4, tree.CategoryNames.Count);
        }

        [Fact]
        public void NewCategoryGoesUnderTheSelectedOneAndRenameSavesTheName()
        {
            AddCategory("Top", Guid.Empty);
            Open();
            Select("Top");
            // The answer is set up before the click because the handler blocks while the dialog is
            // modal.
            AnswerDialog<FormCategory>(f => { f.txtName.Text = "Child"; f.btnOk.PerformClick(); });
            Call(window.categoryManager, "btnNewCategory_Click", null, EventArgs.Empty);
            Assert.Equal("Top", Find(window.categoryManager.GetTree().Nodes, "Child").Parent.Text);

            Select("Child");
            AnswerDialog<FormCategory>(f => { f.txtName.Text = "Renamed"; f.btnOk.PerformClick(); });
            Call(window.categoryManager, "btnUpdateCategory_Click", null, EventArgs.Empty);

            // Renaming replaces the name in the database rather than adding a row, so two
            // categories remain.
            Assert.Equal(new[] { "Renamed", "Top" }, Names(CategoryDB.Select()));
            Assert.Equal("Top", Find(window.categoryManager.GetTree().Nodes, "Renamed").Parent.Text);
        }

        [Fact]
        public void ADraggedCategoryMovesUnderTheTargetButNotIntoItsOwnSubtree()
        {
            Guid top = AddCategory("Top", Guid.Empty);
            AddCategory("GrandChild", AddCategory("Child", top));
            AddCategory("Other", Guid.Empty);
            Open();
            // Selecting each node is only a way to fetch its category row, which is the data a
            // category drag carries.
            BookMark.CategoriesRow topRow = Select("Top").Category;
            BookMark.CategoriesRow otherRow = Select("Other").Category;

            // GrandChild is under Top, so dropping Top there would put it inside its own subtree,
            // and DragOver refuses with None.
            DragEventArgs intoOwnSubtree = Drag(topRow, Find(window.categoryManager.GetTree().Nodes, "GrandChild"));
            Call(window.categoryManager, "treeCategories_DragOver", null, intoOwnSubtree);
            Assert.Equal(DragDropEffects.None, intoOwnSubtree.Effect);

            // Other is not an ancestor of Child, so the move is allowed, and the drop then
            // reparents Other under Child.
            DragEventArgs ontoChild = Drag(otherRow, Find(window.categoryManager.GetTree().Nodes, "Child"));
            Call(window.categoryManager, "treeCategories_DragOver", null, ontoChild);
            Assert.Equal(DragDropEffects.Move, ontoChild.Effect);
            Call(window.categoryManager, "treeCategories_DragDrop", null, ontoChild);

            Assert.Equal("Child", Find(window.categoryManager.GetTree().Nodes, "Other").Parent.Text);
        }

        [Fact]
        public void SelectedBookmarksDraggedOntoACategoryMoveThere()
        {
            Guid news = AddCategory("News", Guid.Empty);
            Guid sport = AddCategory("Sport", Guid.Empty);
            Guid daily = AddBookmark("Daily", "http://daily/", news).Id;
            Open();

            // A list of bookmark ids is the data a bookmark drag carries; dropping it on Sport
            // moves the bookmark there.
            DragEventArgs ontoSport = Drag(new List<Guid> { daily }, Find(window.categoryManager.GetTree().Nodes, "Sport"));
            Call(window.categoryManager, "treeCategories_DragOver", null, ontoSport);
            Call(window.categoryManager, "treeCategories_DragDrop", null, ontoSport);

            Assert.Equal(new[] { "Daily" }, Names(BookmarkDB.Select(sport)));
        }

        [Fact]
        public void AddAndEditABookmarkThroughItsDialog()
        {
            string page = "file:///tmp/page.html";
            Guid news = AddCategory("News", Guid.Empty);
            Open();
            // The window navigates first, so the new bookmark takes its URL from the current
            // address.
            window.Navigate(page);
            Select("News");
            // The rating set in the dialog, 4, must replace the default rather than be ignored.
            AnswerDialog<FormBook>(f => { f.txtName.Text = "Daily"; f.numRating.Value = 4; f.btnOk.PerformClick(); });
            Call(window.bookmarksControl, "btnAddToBookmark_Click", null, EventArgs.Empty);

            BookMark.BookmarksRow added = Assert.Single(window.bookmarksControl.Bookmarks.Rows.Cast<BookMark.BookmarksRow>());
            Assert.Equal(page, added.URL);
            Assert.Equal(news, added.IdCategory);
            Assert.Equal(4, added.Rating);

            SelectBookmark("Daily");
            // Only the username is changed in the edit, so the test also checks that the name
            // survives the save.
            AnswerDialog<FormBook>(f => { f.txtUsername.Text = "alice"; f.btnOk.PerformClick(); });
            Call(window.bookmarksControl, "UpdateBookmark", null, EventArgs.Empty);

            BookMark.BookmarksRow saved = BookmarkDB.SelectByID(added.Id);
            Assert.Equal("alice", saved.Username);
            Assert.Equal("Daily", saved.Name);
        }

        [Fact]
        public void SortingByVisitsOrdersTheList()
        {
            Guid news = AddCategory("News", Guid.Empty);
            AddBookmark("Alpha", "http://a/", news);
            // Beta gets 5 visits and Alpha keeps 0, so sorting by visits puts Beta first while
            // sorting by name puts Alpha first.
            BookmarkDB.UpdateNrVisits(AddBookmark("Beta", "http://b/", news).Id, 5);
            Open();
            Select("News");

            Call(window.bookmarksControl, "nVisitsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("Beta", ((System.Data.DataRowView)BookmarkGrid.Rows[0].DataBoundItem)["Name"]);
            Call(window.bookmarksControl, "nameToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("Alpha", ((System.Data.DataRowView)BookmarkGrid.Rows[0].DataBoundItem)["Name"]);
        }

        [Fact]
        public void OpeningABookmarkShowsItsAddressAndCountsTheVisit()
        {
            // A file URI under the temp folder lets the browser navigate without any network.
            string page = new Uri(Path.Combine(Path.GetTempPath(), "daily.html")).AbsoluteUri;
            Guid id = AddBookmark("Daily", page, AddCategory("News", Guid.Empty)).Id;
            Open();
            Select("News");
            SelectBookmark("Daily");
            // One second of slack on each side allows for clock resolution and for how the stored
            // time is rounded.
            DateTime before = DateTime.Now.AddSeconds(-1);

            Call(window.bookmarksControl, "btnGoTo_Click", null, EventArgs.Empty);

            Assert.Equal(page, window.txtAddress.Text);
            BookMark.BookmarksRow saved = BookmarkDB.SelectByID(id);
            // One open counts as one visit, up from the 0 that AddBookmark stores.
            Assert.Equal(1, saved.NrVisits);
            Assert.InRange(saved.LastAccess, before, DateTime.Now.AddSeconds(1));
        }

        [Fact]
        public void BestSiteIsStoredOnOkAndNotOnCancel()
        {
            Guid id = AddBookmark("Daily", "http://daily/", AddCategory("News", Guid.Empty)).Id;
            Open();
            Select("News");
            SelectBookmark("Daily");

            // Closing the dialog without OK must store nothing; count(*) comes back from SQLite as
            // a long, hence 0L.
            AnswerDialog<FormBestSite>(f => f.Close());
            Call(window.bookmarksControl, "btnAddToBestSites_Click", null, EventArgs.Empty);
            Assert.Equal(0L, Scalar("SELECT count(*) FROM BestSites"));

            AnswerDialog<FormBestSite>(f => f.btnOk.PerformClick());
            Call(window.bookmarksControl, "btnAddToBestSites_Click", null, EventArgs.Empty);
            Assert.Equal(id, Scalar("SELECT IdBookmark FROM BestSites WHERE Name = 'Daily'"));
        }
    }
}
