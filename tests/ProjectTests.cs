/*
 * Saves and opens projects through frmMain's buttons: bbiNew saves, bbiSetting opens a project,
 * and bbiHelp starts a new project file, each answering the file dialog with a path in a temporary
 * folder. Steps are compared as text dumps of their public properties, taken from the general step
 * list and from the nine per-type lists, before saving and after reopening. Some tests read the
 * SQLite file or the open connection directly to count or read rows. A test replaces main to
 * imitate closing and restarting the program.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

namespace BatchRenamePro.Tests
{
    /// <summary>Projects: new, save, open and the prompts, through frmMain's buttons and dialogs.</summary>
    public class ProjectTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private MainWindow main = new MainWindow();

        public void Dispose()
        {
            main.Dispose();
            // One test makes the project read-only, which would stop the recursive delete, so
            // every file is made normal first.
            foreach (var file in Directory.GetFiles(folder)) File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(folder, true);
        }

        private string Project => Path.Combine(folder, "project.sqlite");

        private void SaveAs()
        {
            Globals.LicenseState.LatestProjectDirectory = folder;
            // The full path is typed, so the dialog's starting folder does not matter; the dialog
            // opens because the window still holds its temporary project, and once a project has a
            // name bbiNew saves without one.
            Dialogs.Answer(dialog => Dialogs.ChooseFiles(dialog, Project));
            main.Click("bbiNew");
        }

        private void Open(string name)
        {
            Globals.LicenseState.LatestProjectDirectory = folder;
            Dialogs.Answer(dialog => Dialogs.ChooseFiles(dialog, Path.Combine(folder, name)));
            main.Click("bbiSetting");
        }

        private void AddStepsOfEveryType()
        {
            var replace = main.AddStep<BatchRenameTasks2.RenameTask>("bbiInverseSelectAllSelection");
            replace.OldString = "a"; replace.NewString = "b"; replace.ActionType = Replace_ActionTypes.LastOccurrence; replace.CaseSensitive = false;
            var remove = main.AddStep<RemoveTasks.TaskRecord>("bbiSetFilter");
            remove.Substring = "c"; remove.ActionType = Remove_ActionTypes.FirstOccurrence; remove.CaseSensitive = false; remove.TargetType = TargetTypes.Folder;
            main.AddStep<ChangeCaseTasks.RenameTask>("bbiRefreshDirctory").ActionType = ChangeCase_ActionTypes.ChangeFirstLowercase;
            var numbering = main.AddStep<AddNumericalOrderTasks.RenameTaskRecord>("bbiClearFilters");
            numbering.Pattern = "n{0}"; numbering.FromNumber = 5; numbering.WildcardLength = 2; numbering.ActionType = AddNumericalOrder_ActionTypes.AddSuffix;
            main.AddStep<AddPrefixTasks.TaskRecord>("bbiNewDirectory").Prefix = "p";
            main.AddStep<RemovePrefixTasks.RenameTask>("bbiSelectall").PrefixLength = 3;
            main.AddStep<AddSuffixTasks.TaskRecord>("bbiCheckAllSelected").Suffix = "s";
            main.AddStep<RemoveSuffixTasks.TaskRecord>("bbiRowUnChecked").SuffixLength = 4;
            var extension = main.AddStep<BatchRenameTasks.TaskRecord>("bbiInverseSelectAll");
            extension.OldExtension = "txt"; extension.NewExtension = "md";
            // Steps holds the general entries, kept apart from the per-type records set above, so
            // the remove step (index 1) gets its target type there too and the change-case step
            // (index 2) is disabled there.
            main.Steps[1].TargetType = TargetTypes.Folder;
            main.Steps[2].IsEnabled = false;
        }

        /// <summary>
        /// Each property becomes Name=value joined by '|', so two dumps match only if every
        /// compared property matches.
        /// </summary>
        private static string Fields(object step) =>
            string.Join("|", step.GetType().GetProperties().Where(p => p.Name != "NewRecord").Select(p => p.Name + "=" + p.GetValue(step)));

        // frmMain's per-type lists, in the order AddStepsOfEveryType adds their steps.
        private static readonly string[] StepLists = { "replaceTasks", "removeTasks", "changeCaseTasks", "numberingTasks", "addPrefixTasks", "removePrefixTasks", "addSuffixTasks", "removeSuffixTasks", "extensionTasks" };

        private string[] AllSteps()
        {
            // For one batch of nine steps this gives 18 lines: the nine general entries, then each
            // per-type list in StepLists order.
            return main.Steps.Select(s => Fields(s)).Concat(StepLists.SelectMany(l => main.Field<System.Collections.IList>(l).Cast<object>().Select(Fields))).ToArray();
        }

        [Fact]
        public void ASavedProjectOpensWithEveryStepAndItsFields()
        {
            AddStepsOfEveryType();
            main.Field<DevExpress.XtraBars.BarEditItem>("pk_Edited").EditValue = false;
            main.Field<DevExpress.XtraBars.BarEditItem>("destinationDirectoryEdit").EditValue = folder;
            var before = AllSteps();
            SaveAs();
            Assert.Equal(Project, Globals.LicenseState.StartupFilePath);
            Assert.False(Globals.LicenseState.IsProjectChanged);

            main.Dispose();
            main = new MainWindow();
            Assert.Empty(main.Steps);
            Open("project.sqlite");

            Assert.Equal(string.Join("\n", before), string.Join("\n", AllSteps()));
            Assert.False(Globals.LicenseState.ModifyOriginalFiles);
            Assert.Equal(folder, Globals.LicenseState.OutputFolder);
            Assert.Equal(Project, Globals.LicenseState.StartupFilePath);
        }

        [Fact]
        public void SavingAgainLeavesNoStaleRowsAndKeepsTheSettings()
        {
            AddStepsOfEveryType();
            SaveAs();
            main.FocusGrid("taskGrid");
            // Each removal asks first, so one Yes is armed per click; four of the nine steps go.
            for (int i = 0; i < 4; i++)
            {
                Dialogs.Answer(dialog => Dialogs.Press(dialog, "Yes"));
                main.Click("removeButton");
            }
            Globals.LicenseState.CreateLog = false;
            Globals.LicenseState.LogFile = Path.Combine(folder, "run.log");
            // The project has its name now, so this save opens no dialog and none is answered.
            main.Click("bbiNew");

            // Each table was emptied before it was written again: one row per step, none left from the first save.
            using (var db = new SQLiteConnection("Data Source=" + Project))
            {
                db.Open();
                Func<string, long> rows = table => (long)new SQLiteCommand("SELECT COUNT(*) FROM " + table, db).ExecuteScalar();
                // Nine steps less the four removed leave 5 rows in tbTask.
                Assert.Equal(5L, rows("tbTask"));
                Assert.Equal(1L, rows("tbProject"));
                foreach (var table in new[] { "tbTask_Replace", "tbTask_Remove", "tbTask_ChangeCase", "task_numeric_pattern", "TaskRecord", "tbTask_RemovePrefix", "tbTask_AddSuffix", "RemoveSuffix", "tbTask_ChangeExtension" })
                    Assert.True(rows(table) == 1, table);
            }
            // Both log settings are changed before opening, so the values checked after it can
            // only come from the file.
            Globals.LicenseState.CreateLog = true;
            Globals.LicenseState.LogFile = "";
            Open("project.sqlite");
            Assert.False(Globals.LicenseState.CreateLog);
            Assert.Equal(Path.Combine(folder, "run.log"), Globals.LicenseState.LogFile);
            Assert.True(Globals.LicenseState.ModifyOriginalFiles);
        }

        [Fact]
        public void AStepOrARunSavedAgainChangesOnlyItsOwnRow()
        {
            AddStepsOfEveryType();
            // Two batches give 18 steps; each type list holds two records, and the second one,
            // index 1, is rewritten below.
            AddStepsOfEveryType();
            SaveAs();
            // The second step of each type (main.Steps[9 + k], as added) and the last step's row in tbTask.
            var steps = StepLists.Select(l => main.Field<System.Collections.IList>(l)[1]).Append(main.Steps.Last()).ToArray();
            for (int k = 0; k < steps.Length; k++)
            {
                // With NewRecord false, Save writes over the step's existing row; a record with
                // NewRecord true, as with the runs below, is added as a new row.
                steps[k].GetType().GetProperty("NewRecord").SetValue(steps[k], false);
                // Only the entry of the general step type is disabled; for the others the same
                // step's general entry gets the changed Description too, since the comparison
                // after reopening covers both lists.
                if (steps[k] is Tasks.TaskRecord task) task.IsEnabled = false;
                else main.Steps[9 + k].Description = "changed";
                steps[k].GetType().GetProperty("Description").SetValue(steps[k], "changed");
                steps[k].GetType().GetMethod("Save").Invoke(steps[k], null);
            }
            var suffix = main.Field<System.Collections.Generic.List<AddSuffixTasks.TaskRecord>>("addSuffixTasks")[0];
            suffix.Suffix = "t";
            // The first add-suffix record, untouched above, is written with a new suffix; the call
            // returns 1 although the project holds two add-suffix steps.
            Assert.Equal(1, suffix.ExecuteStatement());
            var before = AllSteps();
            Open("project.sqlite");
            Assert.Equal(string.Join("\n", before), string.Join("\n", AllSteps()));

            foreach (var id in new[] { 1, 2 })
            {
                // Two runs are written, each with one detail row numbered 1 within its own run.
                new App.Data.ExecutionRecord { NewRecord = true, ExecutionID = id, ExecutionDateTime = new DateTime(2026, 1, id) }.Save();
                new Records.RenameRecord { NewRecord = true, RecordID = 1, ExecutionID = id, OldPath = "a", NewPath = "b" }.Save();
            }
            // Run 1 alone takes the new date, and only run 2's detail takes path c, although both
            // details share RecordID 1.
            new App.Data.ExecutionRecord { ExecutionID = 1, ExecutionDateTime = new DateTime(2026, 2, 1) }.Save();
            new Records.RenameRecord { RecordID = 1, ExecutionID = 2, OldPath = "a", NewPath = "c" }.Save();
            Func<string, object> scalar = sql => new SQLiteCommand(sql, Globals.LicenseState.SqliteConnection).ExecuteScalar();
            // substr keeps each stored date's first ten characters, and ordering the subquery by
            // ExecutionID puts run 1's value first in group_concat.
            Assert.Equal("2026-02-01,2026-01-02", scalar("SELECT group_concat(substr(ExecutionDateTime, 1, 10)) FROM (SELECT * FROM Executions ORDER BY ExecutionID)"));
            Assert.Equal("b,c", scalar("SELECT group_concat(NewPath) FROM (SELECT * FROM ExecutionDetails ORDER BY ExecutionID)"));
        }

        [Fact]
        public void AReadOnlyProjectIsRefused()
        {
            AddStepsOfEveryType();
            SaveAs();
            File.SetAttributes(Project, FileAttributes.ReadOnly);
            main.Dispose();
            main = new MainWindow();
            // One step is added, so that a refused open can be seen to leave the current steps in
            // place.
            main.AddStep<AddPrefixTasks.TaskRecord>("bbiNewDirectory");
            var current = Globals.LicenseState.StartupFilePath;
            bool warned = false;
            Dialogs.Answer(dialog =>
            {
                Dialogs.ChooseFiles(dialog, Project);
                // The warning opens only after the file dialog closes, still inside the click, so
                // its answer is armed from within the file dialog's answer.
                Dialogs.Answer(warning => { warned = true; Dialogs.Press(warning, "OK"); });
            });
            main.Click("bbiSetting");

            Assert.True(warned);
            Assert.Equal(current, Globals.LicenseState.StartupFilePath);
            Assert.Single(main.Steps);
        }

        [Fact]
        public void AProjectOpenedOverAnotherHoldsOnlyItsOwnStepsAndStaysUnchanged()
        {
            AddStepsOfEveryType();
            var before = AllSteps();
            SaveAs();
            // bbiHelp starts a second project in other.sqlite; it gets one step with prefix P,
            // which bbiNew then saves there.
            Dialogs.Answer(dialog => Dialogs.ChooseFiles(dialog, Path.Combine(folder, "other.sqlite")));
            main.Click("bbiHelp");
            main.AddStep<AddPrefixTasks.TaskRecord>("bbiNewDirectory").Prefix = "P";
            main.Click("bbiNew");

            // The connection to other.sqlite is kept, so the test can see that opening
            // project.sqlite closes it.
            var other = Globals.LicenseState.SqliteConnection;
            Open("project.sqlite");
            Assert.Equal(System.Data.ConnectionState.Closed, other.State);
            Assert.Equal(string.Join("\n", before), string.Join("\n", AllSteps()));
            // A click beside the first step's check box starts its edit; leaving the grid ends it, the value unchanged.
            main.ClickCell("taskGrid", 0, 0);
            main.FocusGrid("fileGrid");
            Assert.False(Globals.LicenseState.IsProjectChanged);
        }

        [Fact]
        public void ChangesAreOfferedForSavingAndTheTemporaryProjectIsDeletedOnClose()
        {
            // The window starts on a temporary project whose file is deleted when the window
            // closes.
            var temporary = Globals.LicenseState.StartupFilePath;
            main.Dispose();
            Assert.False(File.Exists(temporary));
            main = new MainWindow();

            // Save asks the temporary project's file name even with nothing changed.
            SaveAs();
            Assert.Equal(Project, Globals.LicenseState.StartupFilePath);
            AddStepsOfEveryType();
            main.Click("bbiNew");
            main.AddStep<AddPrefixTasks.TaskRecord>("bbiNewDirectory");
            bool asked = false;
            // Opening with unsaved changes asks first; Cancel stops the open, leaving the nine
            // saved steps plus the new one.
            Dialogs.Answer(question => { asked = true; Dialogs.Press(question, "Cancel"); });
            main.Click("bbiSetting");
            Assert.True(asked);
            Assert.Equal(10, main.Steps.Count);

            // No discards the changes, and only then does the new project's file dialog open, so
            // its answer is armed inside the question's answer; the new project starts empty.
            Dialogs.Answer(question =>
            {
                Dialogs.Press(question, "No");
                Dialogs.Answer(dialog => Dialogs.ChooseFiles(dialog, Path.Combine(folder, "new.sqlite")));
            });
            main.Click("bbiHelp");
            Assert.Equal(Path.Combine(folder, "new.sqlite"), Globals.LicenseState.StartupFilePath);
            Assert.Empty(main.Steps);
        }
    }
}
