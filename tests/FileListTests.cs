/*
 * Drives frmMain's file list as a user would: MainWindow clicks its ribbon items, headers and
 * buttons, and Dialogs answers each modal dialog that a click opens. Each test gets a new instance
 * with its own window and its own temporary folder, which holds three files of known sizes and two
 * empty subfolders. A dialog's answer is armed before the click that opens it, since the click
 * returns only after the modal dialog closes.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BatchRenamePro.Tests
{
    /// <summary>The file list, driven through frmMain's ribbon, menus and dialogs.</summary>
    public class FileListTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly MainWindow main = new MainWindow();

        public FileListTests()
        {
            // Sizes in kilobytes, rounded up: a 2, b 49, c 1.
            File.WriteAllBytes(Path.Combine(folder, "a.txt"), new byte[1500]);
            // 50000 / 1024 ≈ 48.8 rounds up to the 49 checked later; 10, 1500 and 50000 bytes also
            // sort as c, a, b, the order the size column gives.
            File.WriteAllBytes(Path.Combine(folder, "b.txt"), new byte[50000]);
            File.WriteAllBytes(Path.Combine(folder, "c.txt"), new byte[10]);
            Directory.CreateDirectory(Path.Combine(folder, "sub1"));
            Directory.CreateDirectory(Path.Combine(folder, "sub2"));
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AddedFilesAreListedOnceAndTheNewRowsSelected()
        {
            main.AddFiles(folder, "a.txt", "b.txt");
            main.Files.ClearSelection();
            // b.txt is offered a second time: it is not listed twice and takes no new ID, so c.txt
            // gets ID 3, and only its row, index 2, is selected afterwards.
            main.AddFiles(folder, "b.txt", "c.txt");

            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, main.NamesInRowOrder());
            Assert.Equal(new[] { 1, 2, 3 }, main.Items.Select(i => i.ItemID));
            Assert.Equal(new[] { 2 }, main.Files.GetSelectedRows());
            Assert.Equal(49L, main.Items[1].FileSize);
            Assert.StartsWith("3", main.Field<DevExpress.XtraBars.BarStaticItem>("totalStatus").Caption);
        }

        [Fact]
        public void NewRowsAreSelectedByTheirIdInASortedList()
        {
            main.AddFiles(folder, "b.txt", "c.txt");
            main.ClickHeader("ItemName");
            main.ClickHeader("ItemName");
            main.Files.ClearSelection();
            // a.txt gets ID 3 and falls last in descending name order, so the selected new row is
            // index 2 of the sorted view.
            main.AddFiles(folder, "a.txt");

            Assert.Equal(new[] { "c.txt", "b.txt", "a.txt" }, main.NamesInRowOrder());
            Assert.Equal(new[] { 2 }, main.Files.GetSelectedRows());
        }

        [Fact]
        public void AFolderIsAddedItselfOrByItsSubfolders()
        {
            // The first answer types the folder into the dialog's only path box and leaves its box
            // unchecked, which adds the folder itself as one row.
            Dialogs.Answer(dialog => { Dialogs.All<DevExpress.XtraEditors.ButtonEdit>(dialog).Single().Text = folder; Dialogs.Press(dialog, "OK"); });
            main.Click("bbiRefreshImageList");
            // The second answer only checks the box and adds the folder's subfolders instead, so
            // the dialog still holds the path typed before.
            Dialogs.Answer(dialog => { Dialogs.All<DevExpress.XtraEditors.CheckEdit>(dialog).Single().Checked = true; Dialogs.Press(dialog, "OK"); });
            main.Click("bbiRefreshImageList");

            Assert.Equal(new[] { Path.GetFileName(folder), "sub1", "sub2" }, main.NamesInRowOrder().OrderBy(n => n != Path.GetFileName(folder)).ThenBy(n => n));
            Assert.All(main.Items, i => Assert.Equal(ItemTypes.Folder, i.ItemType));
            Assert.Equal(Path.GetDirectoryName(folder), main.Items[0].ItemDirectory);
            Assert.Equal(folder, main.Items[1].ItemDirectory);
            Assert.StartsWith("3", main.Field<DevExpress.XtraBars.BarStaticItem>("totalStatus").Caption);
        }

        [Fact]
        public void RemovingAndClearingAskFirst()
        {
            main.AddFiles(folder, "a.txt", "b.txt", "c.txt");
            main.Files.ClearSelection();
            main.Files.SelectRow(1);

            Dialogs.Answer(dialog => Dialogs.Press(dialog, "No"));
            main.Click("bbiFileCommand2");
            Assert.Equal(3, main.Items.Count);

            Dialogs.Answer(dialog => Dialogs.Press(dialog, "Yes"));
            main.Click("bbiFileCommand2");
            Assert.Equal(new[] { "a.txt", "c.txt" }, main.NamesInRowOrder());

            Dialogs.Answer(dialog => Dialogs.Press(dialog, "Yes"));
            main.Click("bbiClearRecycleBin");
            Assert.Empty(main.Items);
            Assert.Equal(0, main.Files.RowCount);
        }

        [Fact]
        public void RowsMoveSortBySizeInBytesAndSelectFromTheMenu()
        {
            main.AddFiles(folder, "a.txt", "b.txt", "c.txt");
            main.FocusGrid("fileGrid");
            main.Click("bbiCheckSelection");
            // Adding selects the new rows, so all three start selected; this command leaves none
            // selected.
            Assert.Equal(0, main.Files.SelectedRowsCount);
            main.Files.SelectRow(2);
            main.Click("editButton");
            // The selected c.txt moves up one row; deleteButton then brings it to the top, and the
            // selection follows it to row 0.
            Assert.Equal(new[] { "a.txt", "c.txt", "b.txt" }, main.NamesInRowOrder());
            main.Click("deleteButton");
            Assert.Equal(new[] { "c.txt", "a.txt", "b.txt" }, main.NamesInRowOrder());
            Assert.Equal(new[] { 0 }, main.Files.GetSelectedRows());
            main.Click("clearButton");
            main.Click("duplicateButton");
            // Together these two buttons take c.txt from the top back to the last row.
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, main.NamesInRowOrder());

            main.ClickHeader("FileSizeString");
            // Sorting by size orders 10, 1500 and 50000 bytes as c, a, b; clearing the sort
            // restores the added order.
            Assert.Equal(new[] { "c.txt", "a.txt", "b.txt" }, main.NamesInRowOrder());
            main.Click("bbiClearSorting");
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, main.NamesInRowOrder());

            main.Click("barbtnInverseCheckSelected");
            // Inverting a selection of c.txt's row, index 2, selects rows 0 and 1; the next
            // command then selects all three.
            Assert.Equal(new[] { 0, 1 }, main.Files.GetSelectedRows());
            main.Click("bbiRowChecked");
            Assert.Equal(3, main.Files.SelectedRowsCount);
        }

        [Fact]
        public void RowsDoNotMoveWhileTheListIsSorted()
        {
            main.AddFiles(folder, "a.txt", "b.txt", "c.txt");
            main.ClickHeader("ItemName");
            main.FocusGrid("fileGrid");
            main.Files.ClearSelection();
            main.Files.SelectRow(2);
            bool warned = false;
            Dialogs.Answer(dialog => { warned = true; Dialogs.Press(dialog, "OK"); });
            // Moving a row while the view is sorted only opens a warning, answered with OK.
            main.Click("editButton");

            Assert.True(warned);
            // The item list, not the sorted view, is checked: its added order is unchanged, so
            // nothing moved.
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, main.Items.Select(i => i.ItemName));
        }

        [Fact]
        public void TheDestinationIsTheFilesOwnFolderOrTheOutputFolder()
        {
            main.AddFiles(folder, "a.txt");
            var output = Path.Combine(folder, "sub1");
            var mode = main.Field<DevExpress.XtraBars.BarEditItem>("pk_Edited");
            var destination = main.Field<DevExpress.XtraBars.BarEditItem>("destinationDirectoryEdit");

            // Setting an editor's value takes effect at once: the shared settings and the listed
            // item's destination follow it without any click.
            mode.EditValue = false;
            destination.EditValue = output;
            Assert.False(Globals.LicenseState.ModifyOriginalFiles);
            Assert.Equal(output, Globals.LicenseState.OutputFolder);
            Assert.Equal(output, main.Items[0].ItemDestinationDirectory);

            // With the original files modified, the destination is the file's own folder, though
            // the output folder is still set.
            mode.EditValue = true;
            Assert.True(Globals.LicenseState.ModifyOriginalFiles);
            Assert.Equal(folder, main.Items[0].ItemDestinationDirectory);
        }
    }
}
