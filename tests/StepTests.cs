using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace BatchRenamePro.Tests
{
    /// <summary>Rename steps and the preview, through frmMain's menu, grids and property grid.</summary>
    public class StepTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and window,
        /// and Dispose removes both.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly MainWindow main = new MainWindow();

        public StepTests()
        {
            foreach (var name in new[] { "Holidayphoto.JPG", "notes.txt" }) File.WriteAllText(Path.Combine(folder, name), "");
            // The subfolder is created but not added here. Only tests that call AddTheFolder see
            // it as a third item.
            Directory.CreateDirectory(Path.Combine(folder, "Holidayphotos"));
            main.AddFiles(folder, "Holidayphoto.JPG", "notes.txt");
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(folder, true);
        }

        private void AddTheFolder()
        {
            main.Call("DoAddFolders", Path.Combine(folder, "Holidayphotos"), false);
        }

        [Fact]
        public void EachOfTheNineStepsIsAddedToItsOwnListAndFocused()
        {
            // The button names do not describe the step they add. The mapping is this order
            // against the types asserted below, so "bbiClearFilters" adds AddNumericalOrder.
            var items = new[] { "bbiInverseSelectAllSelection", "bbiSetFilter", "bbiRefreshDirctory", "bbiClearFilters", "bbiNewDirectory", "bbiSelectall", "bbiCheckAllSelected", "bbiRowUnChecked", "bbiInverseSelectAll" };
            foreach (var item in items) main.AddStep<object>(item);

            Assert.Equal(new[] { TaskTypes.Replace, TaskTypes.Remove, TaskTypes.ChangeCase, TaskTypes.AddNumericalOrder, TaskTypes.AddPrefix, TaskTypes.RemovePrefix, TaskTypes.AddSuffix, TaskTypes.RemoveSuffix, TaskTypes.ChangeExtension },
                main.Steps.Select(s => s.TaskType).ToArray());
            // TaskOrder is one-based and follows the order in which steps are added.
            Assert.Equal(Enumerable.Range(1, 9).ToArray(), main.Steps.Select(s => s.TaskOrder).ToArray());
            foreach (var list in new[] { "replaceTasks", "removeTasks", "changeCaseTasks", "numberingTasks", "addPrefixTasks", "removePrefixTasks", "addSuffixTasks", "removeSuffixTasks", "extensionTasks" })
                Assert.Single(main.Field<System.Collections.IList>(list));
            // Row 8 is the ninth, last-added step, and its record is the one shown in the property
            // grid.
            Assert.Equal(8, main.Field<DevExpress.XtraGrid.Views.Grid.GridView>("taskView").FocusedRowHandle);
            Assert.Same(main.Field<System.Collections.IList>("extensionTasks")[0], main.Field<DevExpress.XtraVerticalGrid.PropertyGridControl>("propertyGrid").SelectedObject);
        }

        [Fact]
        public void AStepIsEditedInThePropertyGrid()
        {
            var step = main.AddStep<BatchRenameTasks2.RenameTask>("bbiInverseSelectAllSelection");
            var grid = main.Field<DevExpress.XtraVerticalGrid.PropertyGridControl>("propertyGrid");
            main.Editor<TextEdit>("OldString").Text = "o";
            // A text edit is committed by closing the editor. The combo box selections below take
            // effect without it.
            grid.CloseEditor();
            main.Editor<TextEdit>("NewString").Text = "0";
            grid.CloseEditor();
            // With the defaults every lower-case "o" is replaced, e.g. "Holidayphoto" becomes
            // "H0lidayph0t0".
            Assert.Equal(new[] { "H0lidayph0t0.JPG", "n0tes.txt" }, main.NewNames());

            main.Editor<ComboBoxEdit>("ActionTypeString").SelectedIndex = (int)Replace_ActionTypes.LastOccurrence;
            main.Editor<ComboBoxEdit>("CaseSensitive").SelectedIndex = 1;
            main.Editor<ComboBoxEdit>("TargetTypeString").SelectedIndex = (int)TargetTypes.Folder;
            Assert.Equal(Replace_ActionTypes.LastOccurrence, step.ActionType);
            Assert.False(step.CaseSensitive);
            Assert.Equal(TargetTypes.Folder, main.Steps[0].TargetType);
            Assert.True(Globals.LicenseState.IsProjectChanged);
            // Once the target is Folder, neither file is changed.
            Assert.Equal(new[] { "Holidayphoto.JPG", "notes.txt" }, main.NewNames());

            main.Editor<ComboBoxEdit>("TargetTypeString").SelectedIndex = (int)TargetTypes.File;
            // Last occurrence, ignoring case: only the final "o" of "Holidayphoto" changes, and
            // "notes" has just one.
            Assert.Equal(new[] { "Holidayphot0.JPG", "n0tes.txt" }, main.NewNames());
            // An empty new text is refused: the step changes nothing.
            main.Editor<TextEdit>("NewString").Text = "";
            grid.CloseEditor();
            Assert.Equal(new[] { "Holidayphoto.JPG", "notes.txt" }, main.NewNames());
        }

        [Fact]
        public void ASpinValueReachesItsStepAndThePreviewAtOnceAndNoOtherStep()
        {
            var first = main.AddStep<AddNumericalOrderTasks.RenameTaskRecord>("bbiClearFilters");
            var second = main.AddStep<AddNumericalOrderTasks.RenameTaskRecord>("bbiClearFilters");
            first.Pattern = "N{0}";
            var steps = main.Field<DevExpress.XtraGrid.Views.Grid.GridView>("taskView");
            // Row 0 is focused so the property grid edits the first step and not the second.
            steps.FocusedRowHandle = 0;
            // As a click on the editor's arrow does: the value changes without the editor ever being left.
            main.Editor<NumericUpDown>("FromNumber").Value = 10;
            Assert.Equal(10, first.FromNumber);
            // The pattern "N{0}" starting at 10 with the default width of 3 gives "N010" and then
            // "N011".
            Assert.Equal(new[] { "N010.JPG", "N011.txt" }, main.NewNames());

            steps.FocusedRowHandle = 1;
            // The second step keeps its own start of 1.
            Assert.Equal(1, second.FromNumber);
            Assert.Equal(10, first.FromNumber);
        }

        [Fact]
        public void StepsAreDeletedMovedAndSwitchedOnAndOff()
        {
            main.AddStep<AddPrefixTasks.TaskRecord>("bbiNewDirectory").Prefix = "A ";
            main.AddStep<AddSuffixTasks.TaskRecord>("bbiCheckAllSelected").Suffix = " B";
            var numbering = main.AddStep<AddNumericalOrderTasks.RenameTaskRecord>("bbiClearFilters");
            numbering.Pattern = "{0}";
            main.FocusGrid("taskGrid");
            // With the step grid focused, this leaves the last-added numbering step at the top.
            // Run first, it replaces each name with "001", which then gets the prefix and suffix.
            main.Click("deleteButton");
            main.Preview();
            Assert.Equal(new[] { TaskTypes.AddNumericalOrder, TaskTypes.AddPrefix, TaskTypes.AddSuffix }, main.Steps.Select(s => s.TaskType).ToArray());
            Assert.Equal(new[] { "A 001 B.JPG", "A 002 B.txt" }, main.NewNames());

            main.Click("duplicateButton");
            main.Click("clearButton");
            // After these three clicks numbering sits between prefix and suffix, so it overwrites
            // "A Holidayphoto" and only the suffix survives: "001 B". TaskOrder is renumbered 1 to
            // 3.
            main.Click("editButton");
            Assert.Equal(new[] { TaskTypes.AddPrefix, TaskTypes.AddNumericalOrder, TaskTypes.AddSuffix }, main.Steps.Select(s => s.TaskType).ToArray());
            Assert.Equal(new[] { 1, 2, 3 }, main.Steps.Select(s => s.TaskOrder).ToArray());
            Assert.Equal(new[] { "001 B.JPG", "002 B.txt" }, main.NewNames());

            // The preview is refreshed by the click itself; Preview is not called.
            main.Click("bbiCheckSelection");
            Assert.All(main.Steps, s => Assert.False(s.IsEnabled));
            Assert.Equal(new[] { "Holidayphoto.JPG", "notes.txt" }, main.NewNames());
            main.Steps[2].IsEnabled = true;
            // Inverting [off, off, on] gives [on, on, off].
            main.Click("barbtnInverseCheckSelected");
            Assert.Equal(new[] { true, true, false }, main.Steps.Select(s => s.IsEnabled).ToArray());
            main.Click("bbiRowChecked");
            Assert.All(main.Steps, s => Assert.True(s.IsEnabled));

            // The answer is set up before the click that opens the confirmation.
            Dialogs.Answer(dialog => Dialogs.Press(dialog, "Yes"));
            main.Click("removeButton");
            Assert.Equal(new[] { TaskTypes.AddPrefix, TaskTypes.AddSuffix }, main.Steps.Select(s => s.TaskType).ToArray());
            // Without the numbering step, prefix and suffix wrap the original names.
            Assert.Equal(new[] { "A Holidayphoto B.JPG", "A notes B.txt" }, main.NewNames());
        }

        [Fact]
        public void TickingAStepsCheckInTheGridRefreshesThePreview()
        {
            main.AddStep<AddPrefixTasks.TaskRecord>("bbiNewDirectory").Prefix = "A ";
            var view = main.Field<DevExpress.XtraGrid.Views.Grid.GridView>("taskView");
            var grid = main.Field<DataGridView>("taskGrid");
            grid.CurrentCell = grid[0, 0];
            // The check cell is put into edit mode first. Then the protected OnCellContentClick is
            // raised through reflection, as a mouse click on the check would raise it.
            grid.BeginEdit(false);
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
            Assert.False(main.Steps[0].IsEnabled);
            Assert.Equal(new[] { "Holidayphoto.JPG", "notes.txt" }, main.NewNames());
        }

        [Fact]
        public void ThePreviewMarksClashesAndInvalidNamesRed()
        {
            var replace = main.AddStep<BatchRenameTasks2.RenameTask>("bbiInverseSelectAllSelection");
            replace.OldString = "notes";
            replace.NewString = "Holidayphoto";
            main.AddStep<BatchRenameTasks.TaskRecord>("bbiInverseSelectAll");
            main.Preview();
            // With the default extension step the names are "Holidayphoto.JPG" and
            // "Holidayphoto.txt". They do not clash, so neither row is checked.
            Assert.Equal(new[] { false, false }, main.Items.Select(i => i.IsChecked()).ToArray());

            var extension = (BatchRenameTasks.TaskRecord)main.Field<System.Collections.IList>("extensionTasks")[0];
            extension.OldExtension = "txt";
            extension.NewExtension = "jpg";
            main.Preview();
            // The two names now differ only in the case of the extension.
            Assert.Equal(new[] { "Holidayphoto.JPG", "Holidayphoto.jpg" }, main.NewNames());
            // Only the second of the clashing rows is checked, and it is the row painted red
            // below.
            Assert.Equal(new[] { false, true }, main.Items.Select(i => i.IsChecked()).ToArray());
            var style = new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs(1, main.Files.Columns.ColumnByFieldName("ItemNewName"), new DevExpress.Utils.AppearanceObject());
            main.Call("HighlightFlaggedCell", main.Files, style);
            Assert.Equal(System.Drawing.Color.Red, style.Appearance.ForeColor);

            replace.NewString = "a-b";
            main.Preview();
            Assert.Equal(new[] { false, true }, main.Items.Select(i => i.IsChecked()).ToArray());
            main.Files.UnselectRow(1);
            // Unselecting the flagged row puts its new name back to the current name.
            Assert.Equal("notes.txt", main.Items[1].ItemNewName);
        }

        [Fact]
        public void PrefixSuffixAndLengthStepsChangeOnlyTheirTarget()
        {
            AddTheFolder();
            var prefix = main.AddStep<AddPrefixTasks.TaskRecord>("bbiNewDirectory");
            prefix.Prefix = "P ";
            prefix.TargetType = TargetTypes.Folder;
            var suffix = main.AddStep<AddSuffixTasks.TaskRecord>("bbiCheckAllSelected");
            suffix.Suffix = " S";
            main.Preview();
            // The prefix reaches only the folder. The suffix, left at its default target, reaches
            // files and folder alike.
            Assert.Equal(new[] { "Holidayphoto S.JPG", "notes S.txt", "P Holidayphotos S" }, main.NewNames());

            var cutStart = main.AddStep<RemovePrefixTasks.RenameTask>("bbiSelectall");
            cutStart.PrefixLength = 2;
            cutStart.TargetType = TargetTypes.File;
            var cutEnd = main.AddStep<RemoveSuffixTasks.TaskRecord>("bbiRowUnChecked");
            cutEnd.SuffixLength = 3;
            main.Preview();
            // Steps run in order. Files lose 2 characters at the start and then 3 at the end
            // ("lidayphoto S" becomes "lidayphot"). The folder loses only the 3 at the end ("o
            // S").
            Assert.Equal(new[] { "lidayphot.JPG", "te.txt", "P Holidayphoto" }, main.NewNames());
            cutEnd.SuffixLength = 20;
            main.Preview();
            // A length past the end of the name empties the name but keeps the extension.
            Assert.Equal(new[] { ".JPG", ".txt", "" }, main.NewNames());
            Assert.All(main.Items, i => Assert.True(i.IsChecked()));
        }

        [Fact]
        public void ReplaceAndRemoveFollowCaseAndOccurrence()
        {
            var replace = main.AddStep<BatchRenameTasks2.RenameTask>("bbiInverseSelectAllSelection");
            replace.OldString = "O";
            replace.NewString = "0";
            main.Preview();
            // Case-sensitive by default, so "O" matches nothing in either name.
            Assert.Equal(new[] { "Holidayphoto.JPG", "notes.txt" }, main.NewNames());
            replace.CaseSensitive = false;
            replace.ActionType = Replace_ActionTypes.FirstOccurrence;
            main.Preview();
            Assert.Equal(new[] { "H0lidayphoto.JPG", "n0tes.txt" }, main.NewNames());
            replace.ActionType = Replace_ActionTypes.LastOccurrence;
            main.Preview();
            Assert.Equal("Holidayphot0.JPG", main.NewNames()[0]);

            // "x" occurs in neither name, so the replace step drops out of the remaining checks.
            replace.OldString = "x";
            var remove = main.AddStep<RemoveTasks.TaskRecord>("bbiSetFilter");
            remove.Substring = "o";
            main.Preview();
            // By default every "o" is removed.
            Assert.Equal(new[] { "Hlidaypht.JPG", "ntes.txt" }, main.NewNames());
            remove.ActionType = Remove_ActionTypes.LastOccurrence;
            remove.Substring = "O";
            main.Preview();
            Assert.Equal("Holidayphoto.JPG", main.NewNames()[0]);
            remove.CaseSensitive = false;
            main.Preview();
            Assert.Equal("Holidayphot.JPG", main.NewNames()[0]);
            remove.ActionType = Remove_ActionTypes.FirstOccurrence;
            main.Preview();
            Assert.Equal("Hlidayphoto.JPG", main.NewNames()[0]);
        }

        [Fact]
        public void ChangeCaseChangesTheNameButNotTheExtension()
        {
            AddTheFolder();
            var step = main.AddStep<ChangeCaseTasks.RenameTask>("bbiRefreshDirctory");
            var expected = new[]
            {
                new[] { "HOLIDAYPHOTO.JPG", "NOTES.txt", "HOLIDAYPHOTOS" },
                new[] { "holidayphoto.JPG", "notes.txt", "holidayphotos" },
                new[] { "Holidayphoto.JPG", "Notes.txt", "Holidayphotos" },
                new[] { "holidayphoto.JPG", "notes.txt", "holidayphotos" },
            };
            // The modes are cast from 0 to 3 in enum order. The extension stays as it was in every
            // mode.
            for (int mode = 0; mode < 4; mode++)
            {
                step.ActionType = (ChangeCase_ActionTypes)mode;
                main.Preview();
                Assert.Equal(expected[mode], main.NewNames());
            }
        }

        [Fact]
        public void NumberingPadsToItsWidthFromItsStartNumber()
        {
            AddTheFolder();
            var step = main.AddStep<AddNumericalOrderTasks.RenameTaskRecord>("bbiClearFilters");
            main.Preview();
            // The default pattern has no "{0}" slot, so nothing is numbered.
            Assert.Equal(new[] { "Holidayphoto.JPG", "notes.txt", "Holidayphotos" }, main.NewNames());
            step.Pattern = "n{0}";
            step.FromNumber = 98;
            step.WildcardLength = 3;
            step.TargetType = TargetTypes.File;
            main.Preview();
            // Width 3 pads 98 to "098". The folder is excluded by the File target and does not use
            // up a number.
            Assert.Equal(new[] { "n098.JPG", "n099.txt", "Holidayphotos" }, main.NewNames());
            step.ActionType = AddNumericalOrder_ActionTypes.AddPrefix;
            step.WildcardLength = 1;
            step.TargetType = TargetTypes.FileAndFolder;
            main.Preview();
            // Width 1 adds no padding, and 100 simply grows past it. The folder, numbered after
            // the two files, gets 100.
            Assert.Equal(new[] { "n98Holidayphoto.JPG", "n99notes.txt", "n100Holidayphotos" }, main.NewNames());
            step.ActionType = AddNumericalOrder_ActionTypes.AddSuffix;
            main.Preview();
            Assert.Equal(new[] { "Holidayphoton98.JPG", "notesn99.txt", "Holidayphotosn100" }, main.NewNames());
        }

        [Fact]
        public void ChangeExtensionMatchesTheOldExtensionIgnoringCase()
        {
            var step = main.AddStep<BatchRenameTasks.TaskRecord>("bbiInverseSelectAll");
            step.OldExtension = "jpg";
            // A leading dot in the new extension gives one dot, not two, and "jpg" matches "JPG".
            step.NewExtension = ".jpeg";
            main.Preview();
            Assert.Equal(new[] { "Holidayphoto.jpeg", "notes.txt" }, main.NewNames());
        }
    }
}
