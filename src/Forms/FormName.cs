/*
 * A base dialog with a single name box. Subclasses set the title and text and override Save, and
 * OK closes the dialog with DialogResult.OK only when Save returns true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BookMarkManager
{
    /// <summary>
    /// A dialog with one name box; OK calls Save and closes with DialogResult.OK when it succeeds.
    /// </summary>
    public class FormName : Form
    {
        internal TextBox txtName;
        internal Button btnOk;
        private Button btnCancel;
        private Label lblName;

        /// <summary>
        /// This runs before a subclass constructor body, so txtName already exists when the
        /// subclass sets its text.
        /// </summary>
        protected FormName()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(12, 15);
            this.lblName.Text = "Name:";
            this.txtName.Location = new Point(60, 12);
            this.txtName.Size = new Size(260, 20);
            this.btnOk.Location = new Point(164, 45);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(245, 45);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 80);
            this.Controls.AddRange(new Control[] { this.lblName, this.txtName, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected virtual bool Save()
        {
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!Save())
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
