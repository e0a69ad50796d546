/*
 * Builds a small fixed dialog with one label, showing a looked-up string followed by
 * LicenseState.UsageCount plus one, and an OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Globals;

namespace BatchRenamePro
{
    /// <summary>Tells how many days of the trial are left.</summary>
    public class frmTrialTip : XtraForm
    {
        public frmTrialTip()
        {
            Text = LicenseState.DefaultLabel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 100);
            // The parentheses make the addition happen before the join. With UsageCount 4 the text
            // ends in 5; without them it would end in 41.
            var lblDays = new LabelControl { Location = new Point(12, 16), Text = QueryStrings.StringTable.GetString(24604) + (LicenseState.UsageCount + 1) };
            var btnClose = new Button { Text = "OK", Location = new Point(253, 64), DialogResult = DialogResult.OK };
            AcceptButton = btnClose;
            Controls.AddRange(new Control[] { lblDays, btnClose });
        }
    }
}
