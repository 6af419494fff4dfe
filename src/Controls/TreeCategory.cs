/*
 * Shows the user's categories as a tree and finds a category in it by name. LoadData rebuilds the
 * nodes from Data: under a root with no category, it adds each row beneath the node of its parent
 * id, and records every name it adds in CategoryNames in tree order. Search and GoToCategory share
 * SelectFirst, which walks the nodes depth first and selects the first node whose category
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BookMarkManager.DataLayer;

namespace BookMarkManager.Controls
{
    /// <summary>
    /// A tree node that carries its category; the root node carries none.
    /// </summary>
    public class CategoryTreeNode : TreeNode
    {
        private BookMark.CategoriesRow category;

        public CategoryTreeNode(string text, BookMark.CategoriesRow category) : base(text)
        {
            this.category = category;
        }

        public BookMark.CategoriesRow Category
        {
            get { return category; }
        }
    }

    /// <summary>
    /// The category tree: a root node with no category and, under it, each category under its
    /// parent.
    /// </summary>
    public class TreeCategory : TreeView
    {
        private BookMark.CategoriesDataTable data = null;
        /// <summary>
        /// Rebuilt by LoadData, so it only matches the tree after the latest call.
        /// </summary>
        private List<string> categoryNames = new List<string>();

        public BookMark.CategoriesDataTable Data
        {
            get { return data; }
            set { data = value; }
        }

        public List<string> CategoryNames
        {
            get { return categoryNames; }
            set { categoryNames = value; }
        }

        public void LoadData()
        {
            BeginUpdate();
            // Both lists are cleared first so that calling LoadData again replaces the nodes and
            // names instead of appending to them.
            Nodes.Clear();
            categoryNames.Clear();
            CategoryTreeNode root = new CategoryTreeNode("Categories", null);
            Nodes.Add(root);
            // With no table set, the tree holds only the expanded root.
            if (data != null)
                AddChildren(root, Guid.Empty);
            root.Expand();
            EndUpdate();
        }

        private void AddChildren(CategoryTreeNode parent, Guid idParent)
        {
            // Each call scans every row, so children appear in the table's row order. A row whose
            // parent id matches no row in the table is never reached.
            foreach (BookMark.CategoriesRow row in data.Rows)
            {
                // A null parent is treated as Guid.Empty, so top level rows are found by the first
                // call from LoadData.
                Guid rowParent = row.IsIdParentCategoryNull() ? Guid.Empty : row.IdParentCategory;
                if (rowParent != idParent)
                    continue;
                CategoryTreeNode node = new CategoryTreeNode(row.Name, row);
                parent.Nodes.Add(node);
                categoryNames.Add(row.Name);
                AddChildren(node, row.Id);
            }
        }

        /// <summary>
        /// Selects the first category whose name contains the text, ignoring case.
        /// </summary>
        public void Search(string text)
        {
            SelectFirst(Nodes, delegate(string name) { return name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0; });
        }

        /// <summary>
        /// Selects the category with this name.
        /// </summary>
        public void GoToCategory(string name)
        {
            SelectFirst(Nodes, delegate(string nodeName) { return nodeName == name; });
        }

        /// <summary>
        /// Returns true as soon as a node is selected, which stops every enclosing loop. The root
        /// has no category, so it is never matched itself, but its children are searched. For
        /// example, Search("web") selects "Web Tools" before any later match. GoToCategory compares
        /// exactly and with case, so with duplicate names the first one in depth-first order wins.
        /// </summary>
        private bool SelectFirst(TreeNodeCollection nodes, Predicate<string> match)
        {
            foreach (CategoryTreeNode node in nodes)
            {
                if (node.Category != null && match(node.Category.Name))
                {
                    SelectedNode = node;
                    return true;
                }
                if (SelectFirst(node.Nodes, match))
                    return true;
            }
            return false;
        }
    }
}
