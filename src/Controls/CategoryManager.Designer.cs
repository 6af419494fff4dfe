namespace BookMarkManager.Controls
{
    partial class CategoryManager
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryManager));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.pnlCategorySearch = new System.Windows.Forms.Panel();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeCategories = new TreeCategory();
            this.toolStrip1.SuspendLayout();
            this.pnlCategorySearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem1,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.btnRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(398, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItem2.Image = global::BookMarkManager.Properties.Resources.NewFolderHS;
            this.toolStripMenuItem2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(23, 22);
            this.toolStripMenuItem2.Text = "New Category";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.btnNewCategory_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.CheckOnClick = true;
            this.toolStripMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItem1.Image = global::BookMarkManager.Properties.Resources.SearchFolderHS;
            this.toolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(23, 22);
            this.toolStripMenuItem1.Text = "Search Category";
            this.toolStripMenuItem1.Visible = false;
            this.toolStripMenuItem1.Click += new System.EventHandler(this.picSearch_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItem3.Image = global::BookMarkManager.Properties.Resources.RenameFolderHS;
            this.toolStripMenuItem3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(23, 22);
            this.toolStripMenuItem3.Text = "Rename Category";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.btnUpdateCategory_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItem4.Image = global::BookMarkManager.Properties.Resources.DeleteFolderHS;
            this.toolStripMenuItem4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(23, 22);
            this.toolStripMenuItem4.Text = "Delete Category";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.btnDeleteCategory_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = global::BookMarkManager.Properties.Resources.RefreshDocViewHS;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 22);
            this.btnRefresh.Text = "Refresh Category";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pnlCategorySearch
            // 
            this.pnlCategorySearch.BackColor = System.Drawing.Color.Orange;
            this.pnlCategorySearch.Controls.Add(this.txtCategory);
            this.pnlCategorySearch.Controls.Add(this.label1);
            this.pnlCategorySearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCategorySearch.Location = new System.Drawing.Point(0, 25);
            this.pnlCategorySearch.Name = "pnlCategorySearch";
            this.pnlCategorySearch.Size = new System.Drawing.Size(398, 31);
            this.pnlCategorySearch.TabIndex = 4;
            this.pnlCategorySearch.Visible = false;
            // 
            // txtCategory
            // 
            this.txtCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCategory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtCategory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtCategory.BackColor = System.Drawing.Color.LightSkyBlue;
            this.txtCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCategory.ForeColor = System.Drawing.Color.Black;
            this.txtCategory.Location = new System.Drawing.Point(49, 4);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(346, 20);
            this.txtCategory.TabIndex = 1;
            this.txtCategory.Validated += new System.EventHandler(this.txtCategory_Validated);
            this.txtCategory.TextChanged += new System.EventHandler(this.txtCategory_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // treeCategories
            // 
            this.treeCategories.AllowDrop = true;
            this.treeCategories.BackColor = System.Drawing.Color.LightCyan;
            this.treeCategories.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeCategories.CategoryNames = ((System.Collections.Generic.List<string>)(resources.GetObject("treeCategories.CategoryNames")));
            this.treeCategories.Data = null;
            this.treeCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCategories.HideSelection = false;
            this.treeCategories.ImageIndex = 0;
            this.treeCategories.Location = new System.Drawing.Point(0, 56);
            this.treeCategories.Name = "treeCategories";
            this.treeCategories.SelectedImageIndex = 0;
            this.treeCategories.Size = new System.Drawing.Size(398, 285);
            this.treeCategories.TabIndex = 2;
            this.treeCategories.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeCategories_AfterCollapse);
            this.treeCategories.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeCategories_DragDrop);
            this.treeCategories.DragOver += new System.Windows.Forms.DragEventHandler(this.treeCategories_DragOver);
            this.treeCategories.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCategories_AfterSelect);
            this.treeCategories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeCategories_KeyDown);
            this.treeCategories.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeCategories_AfterExpand);
            this.treeCategories.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeCategories_ItemDrag);
            // 
            // CategoryManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeCategories);
            this.Controls.Add(this.pnlCategorySearch);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CategoryManager";
            this.Size = new System.Drawing.Size(398, 341);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlCategorySearch.ResumeLayout(false);
            this.pnlCategorySearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private TreeCategory treeCategories;
        private System.Windows.Forms.Panel pnlCategorySearch;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton toolStripMenuItem2;
        private System.Windows.Forms.ToolStripButton toolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripMenuItem3;
        private System.Windows.Forms.ToolStripButton toolStripMenuItem4;
        private System.Windows.Forms.ToolStripButton btnRefresh;
    }
}
