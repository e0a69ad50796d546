/*
 * Checks licensing, the About box, the column chooser and the column menu of frmMain through the
 * MainWindow and Dialogs helpers. The licensing stubs never grant a licence, so any serial is
 * refused and a licence file found at start leaves the program in its trial, counted from the
 * first-run record that MainWindow writes. The column chooser test opens two windows in turn to
 * see a hidden column stay hidden after a restart.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Localization;
using Xunit;

namespace BatchRenamePro.Tests
{
    /// <summary>Licensing, About, the column chooser, the column menu and the workspace.</summary>
    public class LicensingTests
    {
        /// <summary>
        /// The file the program looks for at start, under the user's application data folder; the
        /// test that writes it deletes it in finally, so that no later window finds it.
        /// </summary>
        private static string LicenceFile =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Globals.DatabaseKeyFilename.hashedFile);

        [Fact]
        public void ActivationShowsTheMachineCodeAndRefusesASerialAndALicenceFile()
        {
            using (var main = new MainWindow())
            {
                string machineCode = null;
                bool serialRefused = false;
                Dialogs.Answer(activate =>
                {
                    machineCode = Dialogs.Field<DevExpress.XtraEditors.TextEdit>(activate, "txtMachineCode").Text;
                    Dialogs.Field<DevExpress.XtraEditors.TextEdit>(activate, "txtSerial").Text = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    // The refusal opens a message over the activation dialog while btnOK's click
                    // is still running, so its answer is armed before that click; the serial
                    // itself is arbitrary.
                    Dialogs.Answer(message => { serialRefused = true; Dialogs.Press(message, "OK"); });
                    Dialogs.Click(activate, "btnOK");
                    Dialogs.Click(activate, "btnCancel");
                });
                main.Click("activateItem");

                // The dialog's code equals the one built from the CPU and board sources only.
                Assert.Equal(LicenseService.KeyGenerator.GetMachineCode(true, true, false, false), machineCode);
                Assert.True(serialRefused);
                Assert.False(Globals.LicenseState.IsLicensed);
            }
        }

        [Fact]
        public void ALicenceFileIsFoundButNotGranted()
        {
            // Any content will do: the licence stub reads nothing from the file, so only its
            // presence counts.
            Directory.CreateDirectory(Path.GetDirectoryName(LicenceFile));
            File.WriteAllText(LicenceFile, "licence");
            try
            {
                // The first run is placed three days back, and the status text shows the number 12
                // between two table strings, not the full 15 trial days.
                using (var main = new MainWindow(3))
                {
                    Assert.True(Globals.LicenseState.IsLicenseFileFound);
                    Assert.False(Globals.LicenseState.IsLicensed);
                    Assert.Equal(QueryStrings.StringTable.Get(24604) + "12" + QueryStrings.StringTable.Get(24534), main.Field<DevExpress.XtraBars.BarStaticItem>("statusItem").Caption);
                    // A found but refused file leaves the trial in force, so the file commands
                    // stay enabled.
                    Assert.True(main.Field<DevExpress.XtraBars.Ribbon.RibbonPageGroup>("fileGroup").Enabled);
                }
            }
            finally { File.Delete(LicenceFile); }
        }

        [Fact]
        public void AboutShowsTheVersionAndTheLicence()
        {
            using (var main = new MainWindow())
            {
                string version = null, licence = null;
                Dialogs.Answer(about =>
                {
                    version = Dialogs.Field<Label>(about, "lblVersion").Text;
                    licence = Dialogs.Field<Label>(about, "lblRelatedTools").Text;
                    Dialogs.Click(about, "btnOK");
                });
                main.Click("bbiAbout");
                Assert.Equal("Version " + typeof(frmMain).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, version);
                Assert.Equal("BRT", licence);
            }
        }

        [Fact]
        public void AColumnHiddenInTheChooserStaysHiddenAtTheNextStart()
        {
            using (var main = new MainWindow())
            {
                string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
                File.WriteAllText(Path.Combine(folder, "a.txt"), "");
                File.WriteAllText(Path.Combine(folder, "b.txt"), "");
                main.AddFiles(folder, "a.txt", "b.txt");
                // iconButton toggles the column chooser: the first click opens its form, the
                // second click closes it.
                main.Click("iconButton");
                Assert.NotNull(main.Files.CustomizationForm);
                var list = Dialogs.All<CheckedListBox>(main.Files.CustomizationForm).Single();
                int size = list.Items.IndexOf(main.Files.Columns.ColumnByFieldName("FileSizeString").Caption);
                list.SetItemChecked(size, false);
                Assert.Equal(2, main.Field<DataGridView>("fileGrid").RowCount);
                list.SetItemChecked(size, true);
                Assert.Equal(2, main.Field<DataGridView>("fileGrid").RowCount);
                list.SetItemChecked(list.Items.IndexOf(main.Files.Columns.ColumnByFieldName("DateModified").Caption), false);
                main.Click("iconButton");
                Directory.Delete(folder, true);
                Assert.Null(main.Files.CustomizationForm);
                Assert.False(main.Files.Columns.ColumnByFieldName("DateModified").Visible);
            }
            using (var main = new MainWindow())
            {
                // The column is still hidden in a new window, so the chooser's change outlived the
                // first window.
                Assert.False(main.Files.Columns.ColumnByFieldName("DateModified").Visible);
                Assert.True(main.Files.Columns.ColumnByFieldName("ItemNewName").Visible);
                // Showing the column again keeps later windows from starting with it hidden.
                main.Files.Columns.ColumnByFieldName("DateModified").VisibleIndex = 7;
            }
        }

        [Fact]
        public void TheColumnMenuHidesGroupingAndFilterItems()
        {
            using (var main = new MainWindow())
            {
                var menu = new DevExpress.XtraGrid.Menu.GridViewMenu();
                // One item per GridStringId, captioned with the id's name, so the visible captions
                // name exactly which items survive.
                foreach (GridStringId id in Enum.GetValues(typeof(GridStringId))) menu.Items.Add(new DXMenuItem(id.ToString(), id, null));
                var args = new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs();
                // The event args are given the menu through reflection, since the test builds them
                // itself instead of receiving them from the grid.
                typeof(DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs).GetProperty("Menu").SetValue(args, menu);
                main.Call("HideGridMenuItems", main.Files, args);
                // Only the sort items and the column chooser item stay visible, in enum order;
                // every grouping and filter item is hidden.
                Assert.Equal(new[] { "MenuColumnSortAscending", "MenuColumnSortDescending", "MenuColumnClearSorting", "MenuColumnColumnCustomization" },
                    menu.Items.Where(i => i.Visible).Select(i => i.Caption).ToArray());
            }
        }
    }
}
