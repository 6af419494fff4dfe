/*
 * Shows bookmarks in a read-only grid and lets the user open, edit, delete, sort and drag them.
 * LoadBookmarks stores a category, name and short-description filter in fields. RefreshBookmarks
 * passes that filter to BookmarkDB.Select and assigns the result to Bookmarks, whose setter
 * rebinds the grid through RefreshControl, sorted by Sort. Edits and deletes reload from the
 * database afterwards. Navigation, add-to-bookmark and authentication requests are raised as
 * events for the host, and each row is owner-drawn as a block of name, URL and a rating, visits
 * and last-access line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using BookMarkManager.Common;
using BookMarkManager.DataLayer;
using Microsoft.Win32;

namespace BookMarkManager.Controls
{
    public partial class BookmarksControl : UserControl
    {
        #region [-------------- Variabili -------------]

        /// <summary>
        /// Category filter passed to BookmarkDB.Select; it keeps its value until a LoadBookmarks
        /// overload replaces it.
        /// </summary>
        Guid _idCategory = Guid.Empty;

        /// <summary>
        /// Name and short-description filters for BookmarkDB.Select; the one-argument LoadBookmarks
        /// resets both to empty.
        /// </summary>
        string _name = string.Empty;

        string _shortDescription = string.Empty;

        /// <summary>
        /// Raised on every grid selection change, except in design mode.
        /// </summary>
        public event EventHandler BookmarkChanged;
        /// <summary>
        /// NavigateToEvent and ShowAuthenticationBox carry the selected URL in UrlEventArgs; with
        /// no handler attached, the request is dropped.
        /// </summary>
        public event NavigateUrlEventHAndler NavigateToEvent;
        public event EventHandler AddToBookMarkEvent;
        public event ShowAuthenticationEventHandler ShowAuthenticationBox;
        #endregion

        public BookmarksControl()
        {
            InitializeComponent();
            // Only the five designer columns, bound by DataPropertyName, are shown instead of one
            // column per table column.
            grigliaBookmarks.AutoGenerateColumns = false;
        }

        #region [-------------- Proprità -------------]

        /// <summary>
        /// Null means nothing is loaded; RefreshControl then leaves the grid unbound.
        /// </summary>
        BookMark.BookmarksDataTable bookmarks = null;

        public BookMark.BookmarksDataTable Bookmarks
        {
            get { return bookmarks; }
            set
            {
                // Every assignment rebinds, even when the same table is assigned again.
                bookmarks = value;
                RefreshControl();
            }
        }

        public BookMark.BookmarksRow BookmarkSelected
        {
            get
            {
                // Callers test for null and show a "Select a bookmark" message.
                if (grigliaBookmarks.SelectedRows.Count == 0) return null;

                // The grid is bound to a DataView, so each DataBoundItem is a DataRowView whose
                // Row is the typed row; only the first selected row is returned.
                return (BookMark.BookmarksRow)(((DataRowView)grigliaBookmarks.SelectedRows[0].DataBoundItem)).Row;
            }
        }

        /// <summary>
        /// DataView sort expression, a column name with an optional ASC or DESC; the setter rebinds
        /// with it at once.
        /// </summary>
        string sort = "Name";
        public string Sort
        {
            get { return sort; }
            set
            {
                sort = value;
                RefreshControl();
            }
        }

        #endregion

        public void LoadBookmarks(Guid idCategory)
        {
            _idCategory = idCategory;
            _name = string.Empty;
            _shortDescription = string.Empty;


            RefreshBookmarks();
        }

        public void LoadBookmarks(Guid idCategory, string name, string shortDescription)
        {
            _idCategory = idCategory;
            _name = name;
            _shortDescription = shortDescription;
            RefreshBookmarks();
        }

        /// <summary>
        /// Reloads the whole table from the database on each call.
        /// </summary>
        public void RefreshBookmarks()
        {
            Bookmarks = BookmarkDB.Select(_idCategory, _name, _shortDescription);
        }

        #region [-------------- Metodi -------------]

        void RefreshControl()
        {
            // Unbinding first means a null table leaves the grid empty rather than showing the
            // previous rows.
            grigliaBookmarks.DataSource = null;
            if (bookmarks == null) return;
            // For example, Sort "NrVisits DESC" lists the most visited bookmarks first.
            DataView dv = this.Bookmarks.DefaultView;
            dv.Sort = Sort;
            grigliaBookmarks.DataSource = dv;
        }

        #endregion

        private void UpdateBookmark(object sender, EventArgs e)
        {
            BookMark.BookmarksRow row = BookmarkSelected;
            if (row == null)
            {
                MessageBox.Show("Select a bookmark", "Update Bookmark", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The dialog edits the row; the grid reloads only when it closes with OK.
                FormBook scheda = new FormBook(enModalitaScheda.Update, row);
                if (scheda.ShowDialog() == DialogResult.OK)
                    RefreshBookmarks();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (grigliaBookmarks.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Select a bookmark", "Update Bookmark", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                string msg = "Delete current bookmark?";
                if (MessageBox.Show(msg, "Delete Bookmark", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // With FullRowSelect, every selected row is deleted after one confirmation, one
                // BookmarkDB.Delete call per row. If a call throws, the catch shows the message
                // and the remaining rows and the reload are skipped.
                foreach (DataGridViewRow r in grigliaBookmarks.SelectedRows)
                {
                    BookMark.BookmarksRow s = (BookMark.BookmarksRow)(((DataRowView)r.DataBoundItem).Row);
                    BookmarkDB.Delete(s);
                }
                RefreshBookmarks();
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message);
            }
        }

        private void btnGoTo_Click(object sender, EventArgs e)
        {
            this.NavigateTo();
        }

        /// <summary>
        /// Shared by the Navigate To button and a double-click on the grid.
        /// </summary>
        private void NavigateTo()
        {
            BookMark.BookmarksRow row = BookmarkSelected;
            if (row == null)
            {
                MessageBox.Show("Select a bookmark", "GoTo Bookmark", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                string url = row.URL;
                if (NavigateToEvent != null)
                {
                    UrlEventArgs args = new UrlEventArgs(url);
                    NavigateToEvent(this, args);
                }
            }
        }

        private void grigliaBookmarks_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the event from firing while the control is hosted in the designer.
            if (!this.DesignMode)
            {
                if (BookmarkChanged != null)
                    BookmarkChanged(this, EventArgs.Empty);
            }
        }

        private void grigliaBookmarks_Resize(object sender, EventArgs e)
        {
            // The 20 pixels leave room for the vertical scroll bar, so the single visible column
            // fills the grid's width; a narrower grid keeps the column at its minimum width.
            colName.Width = Math.Max(colName.MinimumWidth, grigliaBookmarks.Width - 20);
        }

        private void nameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setting Sort already rebinds the current table; RefreshBookmarks then reloads from
            // the database, and the new table takes the same sort. The other sort items follow the
            // same pattern.
            this.Sort = "Name ASC";
            this.RefreshBookmarks();
        }

        private void nVisitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sort = "NrVisits DESC";
            this.RefreshBookmarks();
        }

        private void ratingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sort = "Rating DESC";
            this.RefreshBookmarks();
        }

        #region [------------------   DragDrop ---------------]

        /// <summary>
        /// A right-button press starts a drag of the selected bookmarks.
        /// </summary>
        private void grigliaBookmarks_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = grigliaBookmarks.HitTest(e.X, e.Y);

                // A press on a header or on empty grid area gives a negative index and starts no
                // drag.
                if (info.ColumnIndex < 0 ||
                    info.RowIndex < 0)
                {
                    return;
                }

                // The payload is a List<Guid> of the Ids of all selected rows with a Move effect,
                // so a drop target must read that type.
                List<Guid> bookmarks = new List<Guid>();
                foreach (DataGridViewRow r in grigliaBookmarks.SelectedRows)
                {
                    BookMark.BookmarksRow row = (BookMark.BookmarksRow)(((DataRowView)r.DataBoundItem).Row);
                    bookmarks.Add(row.Id);
                }
                this.DoDragDrop(bookmarks, DragDropEffects.Move);
            }
        }

        #endregion

        private void btnAddToBestSites_Click(object sender, EventArgs e)
        {
            this.AddToBestSite();
        }

        private void AddToBestSite()
        {
            try
            {
                // DataSource is null when no table has been loaded.
                if (grigliaBookmarks.DataSource == null || grigliaBookmarks.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Select a BookMark", "Add to Best Site", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //Prelevo i dati del bookmark selezionato
                DataRow r = ((DataRowView)grigliaBookmarks.SelectedRows[0].DataBoundItem).Row;
                // Id and Name are read by column name from the first selected row. The dialog's
                // result is not used and the grid is not reloaded.
                Guid idBookmark = (Guid)r["Id"];
                string name = (string)r["Name"];
                FormBestSite f = new FormBestSite(enModalitaScheda.Insert, idBookmark, name);
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure, including a failed cast of a column value, is reported in a message
                // box.
                MessageBox.Show(ex.Message, "Add to Best Site", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void lastVisitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sort = "LastAccess ASC";
            this.RefreshBookmarks();
        }

        private void btnAddToBookmark_Click(object sender, EventArgs e)
        {
            // The host decides what adding a bookmark means.
            if (this.AddToBookMarkEvent != null)
                AddToBookMarkEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Draws the only visible column as a card and marks the event handled, so the grid's own
        /// painting of the cell is skipped.
        /// </summary>
        private void grigliaBookmarks_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int indexCol = e.ColumnIndex;
            int indexRow = e.RowIndex;
            bool paintName = true;
            bool paintUrl = true;
            bool PaintOther = true;

            // Index -1 marks header cells, which keep their default painting.
            if (indexCol == -1 || indexRow == -1)
                return;

            if ((e.State & DataGridViewElementStates.Displayed) != DataGridViewElementStates.Displayed)
                return;
            Brush backNames = new SolidBrush(SkinBkmGrid.ColorBkgName);
            Brush ForeNames = new SolidBrush(SkinBkmGrid.ColorForeName);
            Brush ForeUrl = new SolidBrush(SkinBkmGrid.ColorForeUrl);
            Brush ForeOther = new SolidBrush(SkinBkmGrid.ColorForeOther);
            // Inner border rectangle; for a 300x80 cell at (0,0) it is (1,1,296,76).
            Rectangle rec = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);

            Brush gridBrush = new SolidBrush(this.grigliaBookmarks.GridColor);
            Brush backBrush = new SolidBrush(e.CellStyle.BackColor);
            // Selected rows fill with SelectionBackColor, which the row template sets to Gold.
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                backBrush.Dispose();
                backBrush = new SolidBrush(e.CellStyle.SelectionBackColor);
            }

            using (Pen gridLinePen = new Pen(gridBrush))
            {
                e.Graphics.FillRectangle(backBrush, e.CellBounds);
                
                // Because default painting is replaced, the bottom and right grid lines are drawn
                // by hand.
                e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

                Pen pencil = new Pen(SkinBkmGrid.ColorBorder);
                e.Graphics.DrawRectangle(pencil, rec);

                DataRow r = ((DataRowView)grigliaBookmarks.Rows[e.RowIndex].DataBoundItem).Row;
                string textName = (string)r["Name"];
                string textUrl = (string)r["Url"];
                string rating = r["Rating"].ToString();
                string nrV = r["NrVisits"].ToString();
                // Shows "nd" when LastAccess is DBNull, because the cast to DateTime would fail.
                string access = "nd";
                if (r["LastAccess"] != System.DBNull.Value)
                    access = ((DateTime)r["LastAccess"]).ToShortDateString();
                // For example: "Rating:3, Nr Visits:12 (date)".
                string Extended = string.Format("Rating:{0}, Nr Visits:{1} ({2})", rating, nrV, access);

                StringFormat fmt = new StringFormat();
                fmt.Alignment = StringAlignment.Near;
                float posyStart = e.CellBounds.Y + 2;
                // Each height is measured with a wrap width of the cell width minus 4, so long
                // names or URLs count as several lines.
                float heightNames = e.Graphics.MeasureString(textName, e.CellStyle.Font, (e.CellBounds.Width - 4)).Height;
                float heightUrl = e.Graphics.MeasureString(textUrl, e.CellStyle.Font, (e.CellBounds.Width - 4)).Height;
                float heightExtended = e.Graphics.MeasureString(Extended, e.CellStyle.Font, (e.CellBounds.Width - 4)).Height;

                float totalHeight = heightNames + heightUrl + heightExtended;

                if (paintName)
                {
                    RectangleF areaName = new RectangleF(new PointF(e.CellBounds.X + 2, posyStart), new SizeF(e.CellBounds.Width - 4, posyStart + heightNames));
                    e.Graphics.FillRectangle(backNames, areaName.X, areaName.Top, areaName.Width - 2, heightNames);
                    e.Graphics.DrawString(textName, e.CellStyle.Font, ForeNames, areaName, fmt);
                    e.Graphics.DrawLine(pencil, areaName.X, areaName.Height + 2, areaName.Width, areaName.Height + 2);
                    // Each block moves the next one down by its own height plus a gap: 4 pixels
                    // after the name, 2 after the others. A 13-pixel name starting at Y+2 puts the
                    // URL at Y+19.
                    posyStart = posyStart + heightNames + 4;
                }

                if (paintUrl)
                {
                    RectangleF areaUrl = new RectangleF(new PointF(e.CellBounds.X + 2, posyStart), new SizeF(e.CellBounds.Width - 4, posyStart + heightUrl));
                    e.Graphics.DrawString(textUrl, e.CellStyle.Font, ForeUrl, areaUrl, fmt);
                    posyStart = posyStart + heightUrl + 2;
                }

                if (PaintOther)
                {
                    RectangleF areaExtended = new RectangleF(new PointF(e.CellBounds.X + 2, posyStart), new SizeF(e.CellBounds.Width - 4, posyStart + heightExtended));
                    e.Graphics.DrawString(Extended, e.CellStyle.Font, ForeOther, areaExtended, fmt);
                    posyStart = posyStart + heightExtended + 2;
                }
                fmt.Dispose();
                pencil.Dispose();
                // Each paint sets the row height to fit its text, replacing the template height of
                // 80; three 13-pixel blocks give 39 + 15 = 54.
                grigliaBookmarks.Rows[e.RowIndex].Height = (int)totalHeight + 15;
                e.Handled = true;
            }
            gridBrush.Dispose();
            backBrush.Dispose();
            backNames.Dispose();
            ForeNames.Dispose();
            ForeUrl.Dispose();
            ForeOther.Dispose();
        }

        private void btnAuthenticationBox_Click(object sender, EventArgs e)
        {
            // With no selection the button does nothing, unlike the other actions, which show a
            // message.
            if (BookmarkSelected == null) return;
            UrlEventArgs args = new UrlEventArgs(BookmarkSelected.URL);
            if (ShowAuthenticationBox != null)
                ShowAuthenticationBox(this, args);
        }

        private void grigliaBookmarks_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Opens the selected row, whichever cell was double-clicked.
            NavigateTo();
        }
    }
}
