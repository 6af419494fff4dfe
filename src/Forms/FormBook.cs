/*
 * Edits one bookmark row in a dialog. The constructor copies each non-null column into its box, so
 * a new row opens with empty boxes. InitializeComponent builds a two column table of captions and
 * inputs through AddField. OK checks the name, copies every box back into the row, and then
 * inserts or updates the row through BookmarkDB, as the caller's mode says.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BookMarkManager.Common;
using BookMarkManager.DataLayer;

namespace BookMarkManager
{
    /// <summary>
    /// Dialog with a bookmark's fields: OK inserts the row or updates it, as the mode says.
    /// NrVisits and LastAccess are kept by the visits and are not edited here.
    /// </summary>
    public class FormBook : Form
    {
        private enModalitaScheda modalita;
        private BookMark.BookmarksRow row;

        private TableLayoutPanel table;
        internal TextBox txtName;
        internal TextBox txtUrl;
        internal NumericUpDown numRating;
        internal CheckBox chkCheckUrl;
        internal TextBox txtShortDescription;
        internal TextBox txtLongDescription;
        internal TextBox txtSupportEmail;
        internal TextBox txtUsername;
        internal TextBox txtPassword;
        internal Button btnOk;
        private Button btnCancel;

        public FormBook(enModalitaScheda modalita, BookMark.BookmarksRow row)
        {
            this.modalita = modalita;
            this.row = row;
            InitializeComponent();
            this.Text = modalita == enModalitaScheda.Insert ? "New Bookmark" : "Update Bookmark";

            // The getters would throw on DBNull, so each column is copied only when it holds a
            // value.
            if (!row.IsNull("Name")) txtName.Text = row.Name;
            if (!row.IsURLNull()) txtUrl.Text = row.URL;
            // numRating accepts 0 to 10, so setting Value throws ArgumentOutOfRangeException for a
            // stored rating outside that range.
            if (!row.IsRatingNull()) numRating.Value = row.Rating;
            if (!row.IsCheckUrlNull()) chkCheckUrl.Checked = row.CheckUrl;
            if (!row.IsShortDescriptionNull()) txtShortDescription.Text = row.ShortDescription;
            if (!row.IsLongDescriptionNull()) txtLongDescription.Text = row.LongDescription;
            if (!row.IsSupportEmailNull()) txtSupportEmail.Text = row.SupportEmail;
            if (!row.IsUsernameNull()) txtUsername.Text = row.Username;
            if (!row.IsPasswordNull()) txtPassword.Text = row.Password;
        }

        private void InitializeComponent()
        {
            this.table = new TableLayoutPanel();
            this.txtName = new TextBox();
            this.txtUrl = new TextBox();
            this.numRating = new NumericUpDown();
            this.chkCheckUrl = new CheckBox();
            this.txtShortDescription = new TextBox();
            this.txtLongDescription = new TextBox();
            this.txtSupportEmail = new TextBox();
            this.txtUsername = new TextBox();
            this.txtPassword = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.Dock = DockStyle.Fill;
            this.table.Padding = new Padding(6);
            this.numRating.Maximum = 10;
            this.txtLongDescription.Multiline = true;
            this.txtLongDescription.Height = 60;
            this.txtPassword.UseSystemPasswordChar = true;
            AddField("Name:", txtName);
            AddField("URL:", txtUrl);
            AddField("Rating:", numRating);
            AddField("Check Url:", chkCheckUrl);
            AddField("Short Description:", txtShortDescription);
            AddField("Long Description:", txtLongDescription);
            AddField("Support Email:", txtSupportEmail);
            AddField("Username:", txtUsername);
            AddField("Password:", txtPassword);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Fill;
            buttons.AutoSize = true;
            buttons.Controls.Add(this.btnCancel);
            buttons.Controls.Add(this.btnOk);
            this.table.Controls.Add(buttons, 1, this.table.RowCount);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(460, 340);
            this.Controls.Add(this.table);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// RowCount doubles as the next free row. After Name and URL it is 2, so Rating goes into
        /// row 2 and the count becomes 3. The buttons then take the row after the last field.
        /// </summary>
        private void AddField(string caption, Control control)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            control.Dock = DockStyle.Fill;
            this.table.Controls.Add(label, 0, this.table.RowCount);
            this.table.Controls.Add(control, 1, this.table.RowCount);
            this.table.RowCount++;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A name of only spaces is rejected too, and the dialog stays open.
            if (txtName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Insert the bookmark name", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Only the name is trimmed. An empty box stores an empty string, not DBNull.
            row.Name = txtName.Text.Trim();
            row.URL = txtUrl.Text;
            row.Rating = (int)numRating.Value;
            row.CheckUrl = chkCheckUrl.Checked;
            row.ShortDescription = txtShortDescription.Text;
            row.LongDescription = txtLongDescription.Text;
            row.SupportEmail = txtSupportEmail.Text;
            row.Username = txtUsername.Text;
            row.Password = txtPassword.Text;

            if (modalita == enModalitaScheda.Insert)
                BookmarkDB.Insert(row);
            else
                BookmarkDB.Update(row);
            // This is reached only after the write returns; an exception from BookmarkDB skips it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
