namespace BookMarkManager.Controls
{
    partial class BookmarksControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.grigliaBookmarks = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNrVisits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLastAccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddToBookmark = new System.Windows.Forms.ToolStripButton();
            this.btnAddToBestSites = new System.Windows.Forms.ToolStripButton();
            this.btnGoTo = new System.Windows.Forms.ToolStripButton();
            this.btnUpdateBookmark = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.nameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nVisitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ratingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastVisitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAuthenticationBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grigliaBookmarks)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.grigliaBookmarks);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(583, 327);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(583, 352);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // grigliaBookmarks
            // 
            this.grigliaBookmarks.AllowUserToAddRows = false;
            this.grigliaBookmarks.AllowUserToDeleteRows = false;
            this.grigliaBookmarks.AllowUserToOrderColumns = true;
            this.grigliaBookmarks.BackgroundColor = System.Drawing.Color.LightSkyBlue;
            this.grigliaBookmarks.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Orange;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grigliaBookmarks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grigliaBookmarks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grigliaBookmarks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colURL,
            this.colRating,
            this.colNrVisits,
            this.colLastAccess});
            this.grigliaBookmarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grigliaBookmarks.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.grigliaBookmarks.Location = new System.Drawing.Point(0, 0);
            this.grigliaBookmarks.Name = "grigliaBookmarks";
            this.grigliaBookmarks.ReadOnly = true;
            this.grigliaBookmarks.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grigliaBookmarks.RowHeadersVisible = false;
            this.grigliaBookmarks.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.LightCyan;
            this.grigliaBookmarks.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Gold;
            this.grigliaBookmarks.RowTemplate.Height = 80;
            this.grigliaBookmarks.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grigliaBookmarks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grigliaBookmarks.Size = new System.Drawing.Size(583, 327);
            this.grigliaBookmarks.TabIndex = 0;
            this.grigliaBookmarks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grigliaBookmarks_MouseDown);
            this.grigliaBookmarks.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grigliaBookmarks_CellPainting);
            this.grigliaBookmarks.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grigliaBookmarks_CellMouseDoubleClick);
            this.grigliaBookmarks.Resize += new System.EventHandler(this.grigliaBookmarks_Resize);
            this.grigliaBookmarks.SelectionChanged += new System.EventHandler(this.grigliaBookmarks_SelectionChanged);
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colName.DefaultCellStyle = dataGridViewCellStyle2;
            this.colName.HeaderText = "Bookmarks";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 300;
            // 
            // colURL
            // 
            this.colURL.DataPropertyName = "URL";
            this.colURL.HeaderText = "Url";
            this.colURL.Name = "colURL";
            this.colURL.ReadOnly = true;
            this.colURL.Visible = false;
            // 
            // colRating
            // 
            this.colRating.DataPropertyName = "Rating";
            this.colRating.HeaderText = "Rating";
            this.colRating.Name = "colRating";
            this.colRating.ReadOnly = true;
            this.colRating.Visible = false;
            // 
            // colNrVisits
            // 
            this.colNrVisits.DataPropertyName = "NrVisits";
            this.colNrVisits.HeaderText = "N° Visits";
            this.colNrVisits.Name = "colNrVisits";
            this.colNrVisits.ReadOnly = true;
            this.colNrVisits.Visible = false;
            // 
            // colLastAccess
            // 
            this.colLastAccess.DataPropertyName = "LastAccess";
            this.colLastAccess.HeaderText = "Last Access";
            this.colLastAccess.Name = "colLastAccess";
            this.colLastAccess.ReadOnly = true;
            this.colLastAccess.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddToBookmark,
            this.btnAddToBestSites,
            this.btnGoTo,
            this.btnUpdateBookmark,
            this.btnDelete,
            this.toolStripSplitButton1,
            this.btnAuthenticationBox});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(583, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // btnAddToBookmark
            // 
            this.btnAddToBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddToBookmark.Image = global::BookMarkManager.Properties.Resources.AddToFavoritesHS;
            this.btnAddToBookmark.Name = "btnAddToBookmark";
            this.btnAddToBookmark.Size = new System.Drawing.Size(23, 22);
            this.btnAddToBookmark.Text = "Add to Bookmark...";
            this.btnAddToBookmark.Click += new System.EventHandler(this.btnAddToBookmark_Click);
            // 
            // btnAddToBestSites
            // 
            this.btnAddToBestSites.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddToBestSites.Image = global::BookMarkManager.Properties.Resources.bookmark_folder;
            this.btnAddToBestSites.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddToBestSites.Name = "btnAddToBestSites";
            this.btnAddToBestSites.Size = new System.Drawing.Size(23, 22);
            this.btnAddToBestSites.Text = "Add to Best Sites";
            this.btnAddToBestSites.Click += new System.EventHandler(this.btnAddToBestSites_Click);
            // 
            // btnGoTo
            // 
            this.btnGoTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGoTo.Image = global::BookMarkManager.Properties.Resources.GoLtrHS;
            this.btnGoTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGoTo.Name = "btnGoTo";
            this.btnGoTo.Size = new System.Drawing.Size(23, 22);
            this.btnGoTo.Text = "Navigate To";
            this.btnGoTo.ToolTipText = "GoToBookmark";
            this.btnGoTo.Click += new System.EventHandler(this.btnGoTo_Click);
            // 
            // btnUpdateBookmark
            // 
            this.btnUpdateBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpdateBookmark.Image = global::BookMarkManager.Properties.Resources.PropertiesHS;
            this.btnUpdateBookmark.Name = "btnUpdateBookmark";
            this.btnUpdateBookmark.Size = new System.Drawing.Size(23, 22);
            this.btnUpdateBookmark.Text = "Detail";
            this.btnUpdateBookmark.ToolTipText = "Update Bookmark";
            this.btnUpdateBookmark.Click += new System.EventHandler(this.UpdateBookmark);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = global::BookMarkManager.Properties.Resources.DeleteHS;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.ToolTipText = "Delete Bookmark";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameToolStripMenuItem,
            this.nVisitsToolStripMenuItem,
            this.ratingToolStripMenuItem,
            this.lastVisitToolStripMenuItem});
            this.toolStripSplitButton1.Image = global::BookMarkManager.Properties.Resources.SortHS;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(32, 22);
            this.toolStripSplitButton1.Text = "Sort by";
            // 
            // nameToolStripMenuItem
            // 
            this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            this.nameToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.nameToolStripMenuItem.Text = "Name";
            this.nameToolStripMenuItem.Click += new System.EventHandler(this.nameToolStripMenuItem_Click);
            // 
            // nVisitsToolStripMenuItem
            // 
            this.nVisitsToolStripMenuItem.Name = "nVisitsToolStripMenuItem";
            this.nVisitsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.nVisitsToolStripMenuItem.Text = "N° Visits";
            this.nVisitsToolStripMenuItem.Click += new System.EventHandler(this.nVisitsToolStripMenuItem_Click);
            // 
            // ratingToolStripMenuItem
            // 
            this.ratingToolStripMenuItem.Name = "ratingToolStripMenuItem";
            this.ratingToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.ratingToolStripMenuItem.Text = "Rating";
            this.ratingToolStripMenuItem.Click += new System.EventHandler(this.ratingToolStripMenuItem_Click);
            // 
            // lastVisitToolStripMenuItem
            // 
            this.lastVisitToolStripMenuItem.Name = "lastVisitToolStripMenuItem";
            this.lastVisitToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.lastVisitToolStripMenuItem.Text = "Date Last Visit";
            this.lastVisitToolStripMenuItem.Click += new System.EventHandler(this.lastVisitToolStripMenuItem_Click);
            // 
            // btnAuthenticationBox
            // 
            this.btnAuthenticationBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAuthenticationBox.Image = global::BookMarkManager.Properties.Resources.security;
            this.btnAuthenticationBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAuthenticationBox.Name = "btnAuthenticationBox";
            this.btnAuthenticationBox.Size = new System.Drawing.Size(23, 22);
            this.btnAuthenticationBox.Text = "Authentication Box";
            this.btnAuthenticationBox.Click += new System.EventHandler(this.btnAuthenticationBox_Click);
            // 
            // BookmarksControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "BookmarksControl";
            this.Size = new System.Drawing.Size(583, 352);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grigliaBookmarks)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.DataGridView grigliaBookmarks;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colURL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRating;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNrVisits;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLastAccess;
        private System.Windows.Forms.ToolStripButton btnAddToBookmark;
        private System.Windows.Forms.ToolStripButton btnGoTo;
        private System.Windows.Forms.ToolStripButton btnUpdateBookmark;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem nameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nVisitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ratingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastVisitToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnAddToBestSites;
        private System.Windows.Forms.ToolStripButton btnAuthenticationBox;
    }
}
