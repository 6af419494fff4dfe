/*
 * The main form ties its panels to one browser object. Choosing a category reloads the bookmark
 * list, and every open request from the bookmark list or the search panel goes through Navigate.
 * Navigate loads the page, counts the visit and refills recorded form data when the address
 * matches a stored bookmark, then binds the page's form fields to the grid. Editing a grid cell
 * writes the whole table back into the open page.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using mshtml;
using SHDocVw;
using BookMarkManager.Classes;
using BookMarkManager.Controls;
using BookMarkManager.DataLayer;

namespace BookMarkManager
{
    /// <summary>
    /// The main window: the category tree and the bookmark list on the left, the open page's
    /// address and form fields in the middle, the web search panel on the right.
    /// </summary>
    public class bkmManager : Form
    {
        /// <summary>
        /// One browser serves the form's whole lifetime. Its Document is replaced on every
        /// Navigate, so each handler that casts browser.Document acts on the page opened last.
        /// </summary>
        private WebBrowserClass browser = new WebBrowserClass();

        internal CategoryManager categoryManager;
        internal BookmarksControl bookmarksControl;
        internal LiveSearchControl liveSearchControl;
        internal TextBox txtAddress;
        internal DataGridView gridPage;
        private SplitContainer splitMain;
        private SplitContainer splitLeft;
        private Panel pnlAddress;
        private Label lblAddress;

        public bkmManager()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.categoryManager = new CategoryManager();
            this.bookmarksControl = new BookmarksControl();
            this.liveSearchControl = new LiveSearchControl();
            this.txtAddress = new TextBox();
            this.gridPage = new DataGridView();
            this.splitMain = new SplitContainer();
            this.splitLeft = new SplitContainer();
            this.pnlAddress = new Panel();
            this.lblAddress = new Label();
            this.splitMain.SuspendLayout();
            this.splitLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAddress
            // 
            this.lblAddress.Text = "Address:";
            this.lblAddress.Dock = DockStyle.Left;
            this.lblAddress.Width = 60;
            this.lblAddress.TextAlign = ContentAlignment.MiddleLeft;
            this.txtAddress.Dock = DockStyle.Fill;
            this.txtAddress.ReadOnly = true;
            this.pnlAddress.Controls.Add(this.txtAddress);
            this.pnlAddress.Controls.Add(this.lblAddress);
            this.pnlAddress.Dock = DockStyle.Top;
            this.pnlAddress.Height = 24;
            this.pnlAddress.Padding = new Padding(2);
            // 
            // splitLeft: the category tree above the bookmark list
            // 
            this.splitLeft.Dock = DockStyle.Fill;
            this.splitLeft.Orientation = Orientation.Horizontal;
            this.splitLeft.Size = new Size(420, 676);
            this.splitLeft.SplitterDistance = 250;
            this.categoryManager.Dock = DockStyle.Fill;
            this.categoryManager.ChangeCategory += new EventHandler(this.categoryManager_ChangeCategory);
            this.bookmarksControl.Dock = DockStyle.Fill;
            this.bookmarksControl.NavigateToEvent += new NavigateUrlEventHAndler(this.NavigateToEvent);
            this.bookmarksControl.AddToBookMarkEvent += new EventHandler(this.bookmarksControl_AddToBookMarkEvent);
            this.bookmarksControl.ShowAuthenticationBox += new ShowAuthenticationEventHandler(this.bookmarksControl_ShowAuthenticationBox);
            this.splitLeft.Panel1.Controls.Add(this.categoryManager);
            this.splitLeft.Panel2.Controls.Add(this.bookmarksControl);
            // 
            // gridPage: the open page's form fields, whose values can be typed in and boxes ticked
            // 
            this.gridPage.AllowUserToAddRows = false;
            this.gridPage.AllowUserToDeleteRows = false;
            this.gridPage.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPage.BackgroundColor = Color.LightCyan;
            this.gridPage.Dock = DockStyle.Fill;
            this.gridPage.RowHeadersVisible = false;
            this.gridPage.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.gridPage_DataBindingComplete);
            this.gridPage.CellEndEdit += new DataGridViewCellEventHandler(this.gridPage_CellEndEdit);
            // 
            // splitMain
            // 
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Size = new Size(820, 676);
            this.splitMain.SplitterDistance = 420;
            this.splitMain.Panel1.Controls.Add(this.splitLeft);
            this.splitMain.Panel2.Controls.Add(this.gridPage);
            // 
            // liveSearchControl
            // 
            this.liveSearchControl.Dock = DockStyle.Right;
            this.liveSearchControl.Width = 280;
            this.liveSearchControl.NavigateToEvent += new NavigateUrlEventHAndler(this.NavigateToEvent);
            // 
            // bkmManager
            // 
            this.ClientSize = new Size(1100, 700);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.liveSearchControl);
            this.Controls.Add(this.pnlAddress);
            this.Text = "BookMark Manager";
            this.Load += new EventHandler(this.bkmManager_Load);
            this.splitLeft.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void bkmManager_Load(object sender, EventArgs e)
        {
            categoryManager.Init();
            liveSearchControl.ObjBkm = this;
        }

        private void categoryManager_ChangeCategory(object sender, EventArgs e)
        {
            bookmarksControl.LoadBookmarks(categoryManager.IdCategorySelected);
        }

        /// <summary>
        /// Called on each key in the search box: Enter starts the search from the first result.
        /// </summary>
        public void SetGotFocus(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            // The offset goes back to 0 so a new search does not continue paging from the previous
            // one.
            liveSearchControl.CurrentOffset = 0;
            liveSearchControl.executeQuery();
        }

        private void NavigateToEvent(object sender, UrlEventArgs e)
        {
            Navigate(e.Url);
        }

        /// <summary>
        /// Opens the address. When it is one of the user's bookmarks, its visit is counted and its
        /// recorded login form, if any, is filled into the page.
        /// </summary>
        internal void Navigate(string url)
        {
            object empty = null;
            browser.Navigate(url, ref empty, ref empty, ref empty, ref empty);
            txtAddress.Text = browser.LocationURL;

            BookMark.BookmarksDataTable found = BookmarkDB.SelectByUrl(url);
            if (found.Rows.Count > 0)
            {
                BookMark.BookmarksRow row = found[0];
                // A null count counts as 0, so null becomes 1 and 7 becomes 8.
                BookmarkDB.UpdateNrVisits(row.Id, (row.IsNrVisitsNull() ? 0 : row.NrVisits) + 1);
                BookmarkDB.UpdateLastAccess(row.Id);
                if (row["AuthenticationData"] != DBNull.Value)
                {
                    DataSet authentication = new DataSet();
                    // The recorded data is DataSet XML, and its first table holds the fields that
                    // FillForm writes into the page just loaded.
                    authentication.ReadXml(new StringReader((string)row["AuthenticationData"]));
                    FillFormManager.FillForm(authentication.Tables[0], (HTMLDocumentClass)browser.Document);
                }
                bookmarksControl.RefreshBookmarks();
            }
            // Binding comes after the filling, so the grid shows the recorded values; it runs for
            // every page, bookmark or not.
            gridPage.DataSource = FillFormManager.GetAuthentication((HTMLDocumentClass)browser.Document);
        }

        private void gridPage_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Columns are regenerated on each bind, so after each one only the value and checked
            // columns are made editable again.
            foreach (DataGridViewColumn column in gridPage.Columns)
                column.ReadOnly = column.DataPropertyName != "defaultValue" && column.DataPropertyName != "Checked";
        }

        private void gridPage_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The whole table is written back on each edit, not only the edited cell, and neither
            // argument is read.
            FillFormManager.FillForm((DataTable)gridPage.DataSource, (HTMLDocumentClass)browser.Document);
        }

        private void bookmarksControl_AddToBookMarkEvent(object sender, EventArgs e)
        {
            if (categoryManager.IdCategorySelected == Guid.Empty)
            {
                MessageBox.Show("Select a category", "Add Bookmark", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The new row belongs to a fresh detached table and starts with the open page's
            // address and no visits.
            BookMark.BookmarksRow row = new BookMark.BookmarksDataTable().NewBookmarksRow();
            row.Id = Guid.NewGuid();
            row.URL = browser.LocationURL;
            row.IdCategory = categoryManager.IdCategorySelected;
            row.NrVisits = 0;
            FormBook frm = new FormBook(Common.enModalitaScheda.Insert, row);
            if (frm.ShowDialog(this) == DialogResult.OK)
                bookmarksControl.RefreshBookmarks();
        }

        private void bookmarksControl_ShowAuthenticationBox(object sender, UrlEventArgs e)
        {
            if (!FillFormManager.CheckForFillAuthentication(browser))
            {
                MessageBox.Show("The open page has no form to record", "Authentication Box", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The fields are stored under the address the event carries, which need not be the
            // open page's.
            FillFormManager.AssociaAuthentication(e.Url, FillFormManager.GetAuthentication((HTMLDocumentClass)browser.Document));
        }
    }
}
