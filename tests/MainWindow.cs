using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BatchRenamePro;

namespace BatchRenamePro.Tests
{
    /// <summary>frmMain opened as Main opens it, inside the trial; its items are clicked as a user clicks them.</summary>
    internal sealed class MainWindow : IDisposable
    {
        public static readonly string FirstRunFile = Path.Combine(Path.GetTempPath(), "brp-firstrun-" + Guid.NewGuid().ToString("N") + ".txt");
        public readonly frmMain Form;

        public MainWindow(int firstRunDaysAgo = 0)
        {
            LicenseService.KeyGenerator.FirstRunFile = FirstRunFile;
            File.WriteAllText(FirstRunFile, DateTime.Today.AddDays(-firstRunDaysAgo).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            Globals.LicenseState.StartupFilePath = "";
            Form = new frmMain();
            Form.Show();
            Application.DoEvents();
            // The trial tip would open two seconds later; the test does not wait for it.
            Field<Timer>("trialTimer")?.Stop();
        }

        public T Field<T>(string name) => Dialogs.Field<T>(Form, name);

        public object Call(string method, params object[] args) =>
            typeof(frmMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);

        public DevExpress.XtraGrid.Views.Grid.GridView Files => Field<DevExpress.XtraGrid.Views.Grid.GridView>("fileView");
        public List<BatchRename.Items.RenameItem> Items => Field<List<BatchRename.Items.RenameItem>>("renameItems");

        /// <summary>Clicks a ribbon, menu or status bar item.</summary>
        public void Click(string item)
        {
            Field<DevExpress.XtraBars.BarItem>(item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Gives a grid the focus, as a click into it does.</summary>
        public void FocusGrid(string grid)
        {
            Form.ActiveControl = Field<Control>(grid);
        }

        /// <summary>Adds files through the Add files button and its dialog.</summary>
        public void AddFiles(string directory, params string[] names)
        {
            Globals.LicenseState.LatestFileDirectory = directory;
            Dialogs.Answer(dialog => Dialogs.ChooseFiles(dialog, names));
            Click("bbiOpenFile");
        }

        /// <summary>Clicks a column header of the file grid.</summary>
        public void ClickHeader(string fieldName)
        {
            var grid = Field<DataGridView>("fileGrid");
            var column = grid.Columns.Cast<DataGridViewColumn>().First(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag)?.FieldName == fieldName);
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(column.Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
            Application.DoEvents();
        }

        /// <summary>Clicks a grid's cell near its top left corner, beside a check box, as a user does.</summary>
        public void ClickCell(string gridName, int column, int row)
        {
            var grid = Field<DataGridView>(gridName);
            Form.ActiveControl = grid;
            var corner = grid.GetCellDisplayRectangle(column, row, false).Location + new System.Drawing.Size(3, 3);
            foreach (var handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, corner.X, corner.Y, 0) });
            Application.DoEvents();
        }

        /// <summary>Adds a step through its item in the add-step menu; returns the step the property grid shows.</summary>
        public T AddStep<T>(string menuItem)
        {
            Click(menuItem);
            return (T)Field<DevExpress.XtraVerticalGrid.PropertyGridControl>("propertyGrid").SelectedObject;
        }

        public List<Tasks.TaskRecord> Steps => Field<List<Tasks.TaskRecord>>("orderedTasks");

        /// <summary>The editor that the property grid shows for a field of the focused step.</summary>
        public T Editor<T>(string fieldName) where T : Control
        {
            var grid = Field<DevExpress.XtraVerticalGrid.PropertyGridControl>("propertyGrid");
            var caption = grid.GetRowByFieldName(fieldName).Properties.Caption;
            var controls = grid.Controls.Cast<Control>().ToList();
            return (T)controls[controls.FindIndex(c => c is Label && c.Text == caption) + 1];
        }

        public void Preview() => Call("RefreshRenamePreview");

        public string[] NewNames() => Items.Select(i => i.ItemNewName).ToArray();

        public string[] NamesInRowOrder() =>
            Enumerable.Range(0, Files.RowCount).Select(i => (string)Files.GetRowCellValue(i, "ItemName")).ToArray();

        public void Dispose()
        {
            Dialogs.Forget();
            // The test's unsaved changes are discarded, as the answer No to the question on closing does.
            Globals.LicenseState.IsProjectChanged = false;
            Form.Close();
            Form.Dispose();
        }
    }

    /// <summary>Answers the modal dialogs that a click opens, as a user would.</summary>
    internal static class Dialogs
    {
        private static readonly List<Timer> waiting = new List<Timer>();

        /// <summary>Stops the answers whose dialogs never opened, so that they cannot answer another test's.</summary>
        public static void Forget()
        {
            foreach (var timer in waiting) timer.Dispose();
            waiting.Clear();
        }

        /// <summary>Runs the answer on the next dialog that opens over the main window.</summary>
        public static void Answer(Action<Form> answer)
        {
            var timer = new Timer { Interval = 250 };
            waiting.Add(timer);
            Form seen = null;
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                // The dialog is answered once it has stayed open for a tick, so that it has finished loading.
                if (dialog == null || dialog != seen) { seen = dialog; return; }
                // A dialog still being built lacks its controls: it is answered at a later tick.
                try { answer(dialog); }
                catch (InvalidOperationException) { return; }
                timer.Stop();
                waiting.Remove(timer);
                timer.Dispose();
            };
            timer.Start();
        }

        public static void Press(Form dialog, string text) => All<Button>(dialog).First(b => b.Text == text).PerformClick();

        /// <summary>Types the names into a file dialog, in the folder it opened in, and presses its Open or Save button.</summary>
        public static void ChooseFiles(Form dialog, params string[] names)
        {
            var nameBox = All<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            nameBox.Text = names.Length == 1 ? names[0] : string.Join(" ", names.Select(n => "\"" + n + "\""));
            All<Button>(dialog).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        public static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        public static void Click(object form, string button) => Field<Button>(form, button).PerformClick();

        public static IEnumerable<T> All<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));
    }
}
