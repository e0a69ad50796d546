using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BatchRenamePro;
using Xunit;

namespace BatchRenamePro.Tests
{
    /// <summary>Start-up (J1) and the trial (J14): the main window as Main opens it.</summary>
    public class StartupTests : IDisposable
    {
        private readonly string firstRun = Path.Combine(Path.GetTempPath(), "brp-firstrun-" + Guid.NewGuid().ToString("N") + ".txt");

        public StartupTests()
        {
            LicenseService.KeyGenerator.FirstRunFile = firstRun;
            // As at a fresh start: no project file named on the command line.
            Globals.LicenseState.StartupFilePath = "";
        }

        public void Dispose() { File.Delete(firstRun); }

        private static T Field<T>(object form, string name) =>
            (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private frmMain StartWithFirstRun(int daysAgo)
        {
            File.WriteAllText(firstRun, DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            var form = new frmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void InsideTheTrialTheDaysLeftAreShownAndTheGroupsStayEnabled()
        {
            using (var form = StartWithFirstRun(15))
            {
                var status = Field<DevExpress.XtraBars.BarStaticItem>(form, "statusItem");
                Assert.Equal(QueryStrings.StringTable.Get(24604) + "1" + QueryStrings.StringTable.Get(24560), status.Caption);
                Assert.True(Field<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(form, "fileGroup").Enabled);
                Assert.False(Globals.LicenseState.IsLicensed);
                form.Close();
            }
        }

        [Fact]
        public void AfterTheTrialTheRibbonGroupsAreDisabled()
        {
            using (var form = StartWithFirstRun(16))
            {
                var status = Field<DevExpress.XtraBars.BarStaticItem>(form, "statusItem");
                Assert.Equal(QueryStrings.StringTable.Get(24604) + QueryStrings.StringTable.Get(24584) + QueryStrings.StringTable.Get(24650), status.Caption);
                foreach (var group in new[] { "fileGroup", "folderGroup", "projectGroup", "toolsGroup" })
                    Assert.False(Field<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(form, group).Enabled);
                form.Close();
            }
        }
    }
}
