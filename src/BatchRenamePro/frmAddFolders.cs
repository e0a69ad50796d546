/*
 * Shows a small fixed dialog for picking one folder, with a check box for subfolders. The folder
 * box is read-only: it starts with LicenseState.LatestFolderDirectory, and only the folder browser
 * opened by its button can change it. OK does nothing unless the folder exists. If it does, OK
 * stores the path back as the latest folder, passes the path and the check state to the owning
 * frmMain's DoAddFolders, and closes. The dialog must be shown with a frmMain as its owner, or the
 * cast in OnOkClick fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Globals;

namespace BatchRenamePro
{
    /// <summary>Asks for a folder, and whether to add it or its subfolders, then hands both to the main window.</summary>
    public class frmAddFolders : XtraForm
    {
        private readonly ButtonEdit txtFolder = new ButtonEdit(new RepositoryItemButtonEdit { ReadOnly = true });
        private readonly CheckEdit chkSubfolders = new CheckEdit();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public frmAddFolders()
        {
            Text = QueryStrings.StringTable.GetString(25000);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 110);
            txtFolder.Location = new Point(12, 12);
            txtFolder.Size = new Size(436, 22);
            txtFolder.Text = LicenseState.LatestFolderDirectory;
            txtFolder.ButtonClick += OnBrowseClick;
            chkSubfolders.Location = new Point(12, 44);
            chkSubfolders.AutoSize = true;
            chkSubfolders.Properties.Caption = QueryStrings.StringTable.GetString(25020);
            btnOK.Text = "OK";
            btnOK.Location = new Point(292, 76);
            btnOK.Click += OnOkClick;
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(373, 76);
            // Cancel closes through its DialogResult alone. OK has no DialogResult, so OnOkClick
            // decides whether the dialog closes.
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { txtFolder, chkSubfolders, btnOK, btnCancel });
        }

        private void OnBrowseClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The browser opens at the folder already in the box. A cancelled browse leaves the
            // box as it was.
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtFolder.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFolder.Text = dialog.SelectedPath;
                }
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // An empty or missing path returns here with no message, and the dialog stays open.
            if (!System.IO.Directory.Exists(txtFolder.Text))
            {
                return;
            }
            LicenseState.LatestFolderDirectory = txtFolder.Text;
            ((frmMain)Owner).DoAddFolders(txtFolder.Text, chkSubfolders.Checked);
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
