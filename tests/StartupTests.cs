using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BatchRenamePro.Tests
{
    /// <summary>Start-up and the trial: the main window as Main opens it.</summary>
    public class StartupTests
    {
        [Fact]
        public void StartRestoresTheLastFoldersAndTheWindowBounds()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // Settings are written before MainWindow is built, because the constructor is where
            // they are read back into the state and the window bounds.
            var settings = Properties.Settings.Default;
            settings.LatestFileDirectory = folder;
            settings.LatestFolderDirectory = folder;
            settings.MainState = FormWindowState.Normal;
            settings.MainLocation = new Point(40, 30);
            settings.MainSize = new Size(900, 600);
            using (var main = new MainWindow())
            {
                Assert.Equal(folder, Globals.LicenseState.LatestFileDirectory);
                Assert.Equal(folder, Globals.LicenseState.LatestFolderDirectory);
                Assert.Equal(new Rectangle(40, 30, 900, 600), main.Form.Bounds);
                // Under the default MainWindow() the status caption carries 15 between the two
                // table strings.
                Assert.Equal(QueryStrings.StringTable.Get(24604) + "15" + QueryStrings.StringTable.Get(24534), main.Field<DevExpress.XtraBars.BarStaticItem>("statusItem").Caption);
                // Bounds changed while the window is open are expected in the settings once it is
                // disposed.
                main.Form.SetBounds(50, 60, 800, 500);
            }
            Assert.Equal(new Point(50, 60), settings.MainLocation);
            Assert.Equal(new Size(800, 500), settings.MainSize);
        }

        [Fact]
        public void OnTheTrialsLastDayOneDayIsLeftAndTheGroupsStayEnabled()
        {
            // With 14 the status shows one day left and every group stays enabled. With 15, in the
            // next test, all four groups are disabled.
            using (var main = new MainWindow(14))
            {
                var status = main.Field<DevExpress.XtraBars.BarStaticItem>("statusItem");
                Assert.Equal(QueryStrings.StringTable.Get(24604) + "1" + QueryStrings.StringTable.Get(24560), status.Caption);
                Assert.True(main.Field<DevExpress.XtraBars.Ribbon.RibbonPageGroup>("fileGroup").Enabled);
                Assert.False(Globals.LicenseState.IsLicensed);
            }
        }

        [Fact]
        public void AfterTheTrialTheRibbonGroupsAreDisabled()
        {
            using (var main = new MainWindow(15))
            {
                var status = main.Field<DevExpress.XtraBars.BarStaticItem>("statusItem");
                Assert.Equal(QueryStrings.StringTable.Get(24604) + QueryStrings.StringTable.Get(24584) + QueryStrings.StringTable.Get(24650), status.Caption);
                foreach (var group in new[] { "fileGroup", "folderGroup", "projectGroup", "toolsGroup" })
                    Assert.False(main.Field<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(group).Enabled);
            }
        }
    }
}
