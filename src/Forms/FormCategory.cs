/*
 * Creates or renames a category through FormName's Save step. In Insert mode it builds a new row
 * with a fresh id, the current user's id and, unless it is Guid.Empty, the given parent. In Update
 * mode it renames the row passed in. Both modes write through CategoryDB.
 */
using System;
using System.Windows.Forms;
using BookMarkManager.Common;
using BookMarkManager.DataLayer;

namespace BookMarkManager
{
    /// <summary>
    /// Dialog with a category's name: a new category under a parent, or the rename of one.
    /// </summary>
    public class FormCategory : FormName
    {
        private enModalitaScheda modalita;
        private Guid idParentCategory = Guid.Empty;
        private BookMark.CategoriesRow category = null;

        public FormCategory(enModalitaScheda modalita, Guid idParentCategory)
        {
            this.modalita = modalita;
            this.idParentCategory = idParentCategory;
            this.Text = "New Category";
        }

        public FormCategory(enModalitaScheda modalita, BookMark.CategoriesRow category)
        {
            this.modalita = modalita;
            this.category = category;
            this.Text = "Rename Category";
            txtName.Text = category.Name;
        }

        protected override bool Save()
        {
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show("Insert the category name", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Returning false keeps the dialog open so the name can be corrected.
                return false;
            }

            if (modalita == enModalitaScheda.Insert)
            {
                // The row only carries values to CategoryDB.Insert and is never added to its
                // table. Without a parent it stays DBNull, which Insert turns into NULL.
                BookMark.CategoriesRow row = new BookMark.CategoriesDataTable().NewCategoriesRow();
                row.Id = Guid.NewGuid();
                row.Name = name;
                if (idParentCategory != Guid.Empty)
                    row.IdParentCategory = idParentCategory;
                row.IdUser = Authentication.IdUser;
                CategoryDB.Insert(row);
            }
            else
            {
                // This changes the caller's row in place, so that row holds the new name before
                // any reload.
                category.Name = name;
                CategoryDB.Update(category);
            }
            return true;
        }
    }
}
