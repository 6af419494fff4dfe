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
            this.btnNewCategory = new System.Windows.Forms.ToolStripButton();
            this.btnSearchCategory = new System.Windows.Forms.ToolStripButton();
            this.btnUpdateCategory = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteCategory = new System.Windows.Forms.ToolStripButton();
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
            this.btnNewCategory,
            this.btnSearchCategory,
            this.btnUpdateCategory,
            this.btnDeleteCategory,
            this.btnRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(398, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNewCategory
            // 
            this.btnNewCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewCategory.Image = global::BookMarkManager.Properties.Resources.NewFolderHS;
            this.btnNewCategory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewCategory.Name = "btnNewCategory";
            this.btnNewCategory.Size = new System.Drawing.Size(23, 22);
            this.btnNewCategory.Text = "New Category";
            this.btnNewCategory.Click += new System.EventHandler(this.btnNewCategory_Click);
            // 
            // btnSearchCategory
            // 
            this.btnSearchCategory.CheckOnClick = true;
            this.btnSearchCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSearchCategory.Image = global::BookMarkManager.Properties.Resources.SearchFolderHS;
            this.btnSearchCategory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearchCategory.Name = "btnSearchCategory";
            this.btnSearchCategory.Size = new System.Drawing.Size(23, 22);
            this.btnSearchCategory.Text = "Search Category";
            this.btnSearchCategory.Visible = false;
            this.btnSearchCategory.Click += new System.EventHandler(this.picSearch_Click);
            // 
            // btnUpdateCategory
            // 
            this.btnUpdateCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpdateCategory.Image = global::BookMarkManager.Properties.Resources.RenameFolderHS;
            this.btnUpdateCategory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdateCategory.Name = "btnUpdateCategory";
            this.btnUpdateCategory.Size = new System.Drawing.Size(23, 22);
            this.btnUpdateCategory.Text = "Rename Category";
            this.btnUpdateCategory.Click += new System.EventHandler(this.btnUpdateCategory_Click);
            // 
            // btnDeleteCategory
            // 
            this.btnDeleteCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteCategory.Image = global::BookMarkManager.Properties.Resources.DeleteFolderHS;
            this.btnDeleteCategory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteCategory.Name = "btnDeleteCategory";
            this.btnDeleteCategory.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteCategory.Text = "Delete Category";
            this.btnDeleteCategory.Click += new System.EventHandler(this.btnDeleteCategory_Click);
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
        private System.Windows.Forms.ToolStripButton btnNewCategory;
        private System.Windows.Forms.ToolStripButton btnSearchCategory;
        private System.Windows.Forms.ToolStripButton btnUpdateCategory;
        private System.Windows.Forms.ToolStripButton btnDeleteCategory;
        private System.Windows.Forms.ToolStripButton btnRefresh;
    }
}
