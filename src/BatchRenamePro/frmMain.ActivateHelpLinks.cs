/*
 * Handles ribbon commands on the main form: the activation dialog and its license checks, opening
 * a web page, toggling the grid's column customization window, launching the link item's tag, and
 * disposing components. Activation runs only when the dialog returns OK; it reads and writes the
 * shared Globals.LicenseState and, on success, enables the ribbon groups and hides the activate
 * and status items.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.Data.SQLite;
using System.Runtime;

namespace BatchRenamePro
{
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
		private void OnActivateClick(object sender, ItemClickEventArgs e)
		{
			var frm = new frmActivate();
			frm.Owner = this;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// When a license file is found, an information message is shown and the
				// application exits and restarts, so none of the checks below run.
				if (Globals.LicenseState.IsLicenseFileFound)
				{
					MessageBox.Show("نسخه نمایشی فعال شده و می تواند 15 روز بدون محدودیت از برنامه استفاده کنید.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ExitApplication(null, null);
					Application.Restart();
					return;
                }
				Globals.LicenseState.LoadLicense();
				if (Globals.LicenseState.LicenseCode == QueryStrings.StringTable.GetString(24524))
				{
					Globals.LicenseState.IsLicensed = true;
                }
				else
				{
					Globals.LicenseState.IsLicensed = false;
				}
				// IsLicensed is set again here from whether the stored hardware ID equals the key
				// KeyGenerator.Generate returns for these four flags.
				if (Globals.LicenseState.HardwareId == LicenseService.KeyGenerator.Generate(true, true, false, false))
				{
					Globals.LicenseState.IsLicensed = true;
				}
				else
				{
					Globals.LicenseState.IsLicensed = false;
				}
				// A license key shorter than 16 characters shows the not-activated message and
				// returns before the ribbon is changed, whatever IsLicensed holds.
				if (Globals.LicenseState.LicenseKey.Length < 16)
				{
					MessageBox.Show("کد مشتری در برنامه فعال سازی نشده است, لذا برنامه مورد نظر برای شما فعال نشده است, لطفا به تماس با پشتیبانی از نصب برنامه را جهت فعال سازی برنامه درخواست کنید.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				if (Globals.LicenseState.IsLicensed)
				{
                    SetRibbonGroupsEnabled(true);
					activateItem.Visibility = BarItemVisibility.Never;
                    statusItem.Visibility = BarItemVisibility.Never;
					MessageBox.Show("محصول فعال شده و شما می توانید از برنامه در قالب این مجوز استفاده فرمائید.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show("کد مشتری در برنامه فعال سازی نشده است, لذا برنامه مورد نظر برای شما فعال نشده است, لطفا به تماس با پشتیبانی از نصب برنامه را جهت فعال سازی برنامه درخواست کنید.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
            }
		}
		private void OnHelpClick(object sender, ItemClickEventArgs e)
		{
			Process.Start("http://www.vendor.example");
		}
		private void OnCustomizeClick(object sender, ItemClickEventArgs e)
		{
			// Toggles the grid's customization window: it opens when none is shown and is
			// destroyed otherwise.
			if (fileView.CustomizationForm == null)
			{
				fileView.ShowCustomization();
                return;
            }
			fileView.DestroyCustomization();
		}
		private void OnLinkClick(object sender, ItemClickEventArgs e)
		{
			var CommandLine = linkItem.Tag as string;
			if (CommandLine.Substring(0, 4) == "Www.")
			{
				try
				{
					System.Diagnostics.Process.Start(CommandLine);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
            }
		}
		protected override void Dispose( bool disposing )
		{
			// Releases the designer's components only on an explicit dispose, before the base form
			// cleans up.
			if( disposing  &&  (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
