using System;
using BookMarkManager.Common;
using BookMarkManager.DataLayer;

namespace BookMarkManager
{
    /// <summary>
    /// Dialog that adds a bookmark to the best sites under the name shown.
    /// </summary>
    public class FormBestSite : FormName
    {
        private enModalitaScheda modalita;
        private Guid idBookmark;

        public FormBestSite(enModalitaScheda modalita, Guid idBookmark, string name)
        {
            this.modalita = modalita;
            this.idBookmark = idBookmark;
            this.Text = "Add to Best Site";
            txtName.Text = name;
        }

        protected override bool Save()
        {
            if (modalita == enModalitaScheda.Insert)
                BestSiteDB.Insert(idBookmark, txtName.Text);
            return true;
        }
    }
}
