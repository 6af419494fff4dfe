/*
 * A user control that shows the category tree, lets the user create, rename, delete and search
 * categories, and moves categories or bookmarks by drag and drop. Every handler that changes the
 * database ends in RefreshCategories, which reloads the tree, rebuilds the search box suggestions,
 * re-expands nodes and raises ChangeCategory. Expanded state survives reloads because AfterExpand
 * and AfterCollapse keep the paths list of node FullPath strings, which ExpandNodes reapplies.
 * Drag and drop relies on DragOver selecting the node under the cursor, which DragDrop then reads
 * as the target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BookMarkManager.DataLayer;
using BookMarkManager.Common;

namespace BookMarkManager.Controls
{
    public partial class CategoryManager : UserControl
    {
        /// <summary>
        /// FullPath strings of nodes the user has expanded; matching by path rather than by node
        /// object lets the state outlive RefreshCategories reloading the tree.
        /// </summary>
        private List<String> paths = new List<string>();

        public CategoryManager()
        {
            InitializeComponent();
        }

        public event EventHandler ChangeCategory;

        /// <summary>
        /// The designer sets the tree's Data to null, so the tree stays empty until this first
        /// load.
        /// </summary>
        public void Init()
        {
            RefreshCategories();
        }

        private void btnSearchCategory_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlCategorySearch.Visible = !pnlCategorySearch.Visible;
            if (!pnlCategorySearch.Visible)
                txtCategory.Text = string.Empty;
        }

        private void btnNewCategory_Click(object sender, EventArgs e)
        {
            NewCategory();
        }

        private void NewCategory()
        {
            try
            {
                // The new category's parent is the selected category, or Guid.Empty when nothing
                // is selected or the selected node carries no Category.
                Guid id = Guid.Empty;
                CategoryTreeNode node = (CategoryTreeNode)this.treeCategories.SelectedNode;
                if (node != null && node.Category != null)
                    id = node.Category.Id;

                FormCategory frm = new FormCategory(enModalitaScheda.Insert, id);
                // The tree is reloaded only when the dialog returns OK; cancelling leaves it as it
                // is.
                if (frm.ShowDialog() == DialogResult.OK)
                    RefreshCategories();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Create Category", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public TreeView GetTree()
        {
            return this.treeCategories;
        }

        public void RefreshCategories()
        {
            BookMark.CategoriesDataTable data = CategoryDB.Select();
            this.treeCategories.Data = data;
            this.treeCategories.LoadData();
            this.txtCategory.AutoCompleteMode = AutoCompleteMode.Suggest;
            // The suggestion list is cleared before the tree's CategoryNames are added, so it
            // holds only the names present after this load.
            this.txtCategory.AutoCompleteCustomSource.Clear();
            this.txtCategory.AutoCompleteCustomSource.AddRange(this.treeCategories.CategoryNames.ToArray());

            // Re-expansion runs after LoadData because it looks up nodes of the tree just loaded
            // by their paths.
            ExpandNodes();

            // Raised on every reload, so subscribers can re-read IdCategorySelected and
            // CategorySelected.
            if (ChangeCategory != null)
                ChangeCategory(this, EventArgs.Empty);
        }

        private void ExpandNodes()
        {
            foreach (TreeNode node in this.treeCategories.Nodes)
            {
                ExpandNodesRecursive(node);
            }
        }

        private void ExpandNodesRecursive(TreeNode node)
        {
            // A node is expanded when its path was recorded; Expand raises AfterExpand, which
            // re-adds the same path, and the Contains check in AddDelNode keeps it from being
            // listed twice. Children are visited whether or not their parent was expanded.
            string fullPath = node.FullPath;
            if (paths.Contains(fullPath))
                node.Expand();
            foreach (TreeNode item in node.Nodes)
            {
                ExpandNodesRecursive(item);
            }
        }
        private void btnUpdateCategory_Click(object sender, EventArgs e)
        {
            UpdateCategory();
        }

        private void UpdateCategory()
        {
            try
            {
                CategoryTreeNode node = (CategoryTreeNode)this.treeCategories.SelectedNode;
                if (node != null && node.Category != null)
                {
                    FormCategory frm = new FormCategory(enModalitaScheda.Update, node.Category);
                    if (frm.ShowDialog() == DialogResult.OK)
                        RefreshCategories();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Update Category", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Guid.Empty means no category: nothing is selected or the selected node carries no
        /// Category.
        /// </summary>
        public Guid IdCategorySelected
        {
            get
            {
                CategoryTreeNode node = (CategoryTreeNode)this.treeCategories.SelectedNode;
                if (node == null || node.Category == null)
                    return Guid.Empty;
                else
                    return node.Category.Id;
            }
        }
        /// <summary>
        /// Empty string under the same conditions in which IdCategorySelected returns Guid.Empty.
        /// </summary>
        public string CategorySelected
        {
            get
            {
                CategoryTreeNode node = (CategoryTreeNode)this.treeCategories.SelectedNode;
                if (node == null || node.Category == null)
                    return string.Empty;
                else
                    return node.Category.Name;
            }
        }
        private void btnDeleteCategory_Click(object sender, EventArgs e)
        {
            DeleteCategory();
        }

        private void DeleteCategory()
        {
            try
            {
                CategoryTreeNode node = (CategoryTreeNode)this.treeCategories.SelectedNode;
                if (node != null && node.Category != null)
                {
                    string msg = "Delete Current Category and all child items?";
                    // Answering No returns before any database change.
                    if (MessageBox.Show(msg, "Delete Category and child items", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    CategoryDB.Delete(node.Category);

                    RefreshCategories();
                    // RefreshCategories has already raised ChangeCategory, so subscribers receive
                    // it a second time here.
                    if (ChangeCategory != null)
                        ChangeCategory(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Delete Category", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void picSearch_Click(object sender, EventArgs e)
        {
            // Bound to the Search Category button, which the designer starts hidden.
            String val = txtCategory.Text;
            this.treeCategories.Search(val);
        }

        private void txtCategory_Validated(object sender, EventArgs e)
        {
        }

        private void txtCategory_TextChanged(object sender, EventArgs e)
        {
            // Only an exact, case-sensitive match of a whole name moves the selection: typing Ne
            // does nothing, and the jump happens once the text reads News and a category of that
            // name exists.
            if (this.treeCategories.CategoryNames.Contains(txtCategory.Text))
            {
                treeCategories.GoToCategory(this.txtCategory.Text);
            }
        }

        private void treeCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (ChangeCategory != null)
                ChangeCategory(this, EventArgs.Empty);
        }

        private void treeCategories_DragOver(object sender, DragEventArgs e)
        {
            // Two payloads are accepted: a category row started by ItemDrag in this tree, and a
            // list of bookmark Guids.
            bool treeAllowDrop = e.Data.GetDataPresent(typeof(BookMark.CategoriesRow));
            bool listAllowDrop = e.Data.GetDataPresent(typeof(List<Guid>));
            if (treeAllowDrop || listAllowDrop)
            {
                Point p = treeCategories.PointToClient(new Point(e.X, e.Y));
                CategoryTreeNode node = (CategoryTreeNode)treeCategories.GetNodeAt(p.X, p.Y);
                // Selecting the node under the cursor is what makes it the drop target, since
                // DragDrop reads SelectedNode rather than the drop point.
                treeCategories.SelectedNode = node;

                // Empty space refuses both payloads; a node without a Category accepts a category,
                // which is then given Guid.Empty as parent, but refuses bookmarks.
                if (node == null || (node.Category == null && listAllowDrop))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                if (treeAllowDrop)
                {
                    Guid idCategory = ((BookMark.CategoriesRow)e.Data.GetData(typeof(BookMark.CategoriesRow))).Id;
                    // A category cannot be dropped onto a node for which IsChild finds the dragged
                    // category's id, so it is not moved beneath itself.
                    if (treeAllowDrop && node.Category != null && IsChild(node, idCategory))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    e.Effect = DragDropEffects.Move;
                    return;
                }
                e.Effect = DragDropEffects.Move;
                return;
            }
            e.Effect = DragDropEffects.None;
            return;
        }

        /// <summary>
        /// Compares each node that has a parent, starting at the target and moving up through its
        /// ancestors, and returns true at the first one whose Category id equals idCategory; the
        /// loop stops at a node with no parent without comparing it.
        /// </summary>
        private bool IsChild(CategoryTreeNode node, Guid idCategory)
        {
            while (node.Parent != null)
            {
                if (node.Category.Id == idCategory)
                    return true;
                node = (CategoryTreeNode)node.Parent;
            }
            return false;
        }

        private void treeCategories_DragDrop(object sender, DragEventArgs e)
        {
            bool treeAllowDrop = e.Data.GetDataPresent(typeof(BookMark.CategoriesRow));
            bool listAllowDrop = e.Data.GetDataPresent(typeof(List<Guid>));
            // The target is the node DragOver selected; a null Category there makes the new parent
            // Guid.Empty.
            CategoryTreeNode node = (CategoryTreeNode)treeCategories.SelectedNode;
            Guid idParentCategory = Guid.Empty;
            if (node.Category != null)
                idParentCategory = node.Category.Id;
            if (treeAllowDrop)
            {
                BookMark.CategoriesRow item = (BookMark.CategoriesRow)e.Data.GetData(typeof(BookMark.CategoriesRow));
                Guid idChildCategory = item.Id;
                // Dropping a category onto its own node is ignored without touching the database.
                if (idChildCategory == idParentCategory)
                    return;
                CategoryDB.ChangeParentCategory(idChildCategory, idParentCategory);

                // The target's path is recorded as expanded so the reloaded tree opens it and
                // shows the moved category.
                AddDelNode(true, node);

                RefreshCategories();
            }
            else if (listAllowDrop)
            {
                List<Guid> list = (List<Guid>)e.Data.GetData(typeof(List<Guid>));
                // One ChangeCategory call is made per bookmark id, and the tree is reloaded once
                // after all of them.
                foreach (Guid idBookmark in list)
                {
                    BookmarkDB.ChangeCategory(idBookmark, idParentCategory);

                }
                RefreshCategories();
            }
        }

        private void treeCategories_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only a right-button drag starts a category move; left-button drags do nothing here.
            if (e.Button != MouseButtons.Right)
                return;
            CategoryTreeNode node = (CategoryTreeNode)e.Item;
            // A node without a Category cannot be dragged.
            if (node.Category == null)
                return;
            this.DoDragDrop(node.Category, DragDropEffects.Move);
        }

        private void treeCategories_AfterExpand(object sender, TreeViewEventArgs e)
        {
            AddDelNode(true, e.Node);
        }

        private void AddDelNode(bool addRef, TreeNode currentNode)
        {
            string fullpath = currentNode.FullPath;
            // addRef true adds the path once; false removes it, and removing a path that is not
            // listed does nothing.
            if (addRef && !paths.Contains(fullpath))
                paths.Add(fullpath);
            if (!addRef)
                paths.Remove(fullpath);
        }

        private void treeCategories_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            AddDelNode(false, e.Node);
        }

        private void treeCategories_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            e.Node.Expand();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshCategories();
        }

        private void treeCategories_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key goes through the same confirmation as the toolbar button.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteCategory();
            }
        }
    }
}
