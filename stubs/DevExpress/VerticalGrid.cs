// Stand-in for the DevExpress UI library (not served by any registry here): the property grid of
// DevExpress.XtraVerticalGrid on plain Windows Forms. It shows a row for each property of the
// selected object, edits it with the row's editor and reports each change. Only what the
// program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public enum FixedStyle { None, Top, Bottom }

    public class RowProperties
    {
        internal BaseRow Row;
        private string caption;
        private bool allowEdit = true;
        private RepositoryItem rowEdit;
        public string FieldName { get; internal set; }
        public string Caption { get => caption; set { caption = value; Row.Changed(); } }
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Row.Changed(); } }
        public RepositoryItem RowEdit { get => rowEdit; set { rowEdit = value; Row.Changed(); } }
    }

    public class BaseRow
    {
        internal PropertyGridControl Grid;
        internal PropertyDescriptor Descriptor;
        private bool visible = true;
        private FixedStyle fixedStyle;
        public BaseRow() { Properties = new RowProperties { Row = this }; }
        public RowProperties Properties { get; }
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public FixedStyle Fixed { get => fixedStyle; set { fixedStyle = value; Changed(); } }
        internal void Changed() { Grid?.LayoutRows(); }
    }

    public class EditorRow : BaseRow { }
    public class CategoryRow : BaseRow { }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, object value) { Row = row; Value = value; }
        public BaseRow Row { get; }
        public object Value { get; }
        public int RecordIndex => 0;
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    public enum PropertySort { NoSort, Alphabetical, Categorized }

    public class PGridOptionsBehavior { public PropertySort PropertySort { get; set; } }
    public class PGridOptionsMenu { public bool EnableContextMenu { get; set; } = true; }
    public class PGridAppearances { public Utils.AppearanceObject RecordValue { get; } = new Utils.AppearanceObject(); }

    public class PropertyGridControl : Panel, ISupportInitialize
    {
        private object selectedObject;
        private readonly List<BaseRow> rows = new List<BaseRow>();
        private Control pendingEditor;
        private BaseRow pendingRow;
        private bool building;

        public PropertyGridControl() { AutoScroll = true; BackColor = SystemColors.Window; }

        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public PGridOptionsMenu OptionsMenu { get; } = new PGridOptionsMenu();
        public PGridAppearances Appearance { get; } = new PGridAppearances();
        public event CellValueChangedEventHandler CellValueChanged;
        internal event EventHandler FocusedRowChanged;
        public BaseRow FocusedRow { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }

        public object SelectedObject
        {
            get => selectedObject;
            set
            {
                selectedObject = value;
                rows.Clear();
                if (value != null)
                    foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(value))
                    {
                        var row = new EditorRow { Descriptor = pd, Grid = this };
                        row.Properties.FieldName = pd.Name;
                        building = true;
                        row.Properties.Caption = pd.DisplayName;
                        building = false;
                        rows.Add(row);
                    }
                LayoutRows();
            }
        }

        public BaseRow GetRowByFieldName(string fieldName) => rows.FirstOrDefault(r => r.Properties.FieldName == fieldName);

        /// <summary>Writes the value of the editor being changed, if any, to the object.</summary>
        public void CloseEditor()
        {
            if (pendingEditor != null) Commit(pendingRow, pendingEditor);
        }

        internal void LayoutRows()
        {
            if (building) return;
            CloseEditor();
            SuspendLayout();
            Controls.Clear();
            int y = 0, captionWidth = Math.Max(80, Width * 2 / 5);
            var shown = rows.Where(r => r.Visible).OrderBy(r => r.Fixed == FixedStyle.Top ? 0 : 1).ToList();
            foreach (var row in shown)
            {
                var label = new Label { Text = row.Properties.Caption, Location = new Point(2, y + 3), Size = new Size(captionWidth - 4, 18), AutoEllipsis = true };
                Control editor = CreateEditor(row);
                editor.Location = new Point(captionWidth, y);
                editor.Width = Math.Max(40, ClientSize.Width - captionWidth - 2);
                editor.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                if (Appearance.RecordValue.Options.UseFont) editor.Font = Appearance.RecordValue.Font;
                label.Click += (s, e) => editor.Focus();
                Controls.Add(label);
                Controls.Add(editor);
                y += Math.Max(editor.Height, 22) + 2;
            }
            ResumeLayout();
        }

        private Control CreateEditor(BaseRow row)
        {
            object value = row.Descriptor.GetValue(selectedObject);
            bool readOnly = !row.Properties.AllowEdit;
            Control editor;
            if (row.Properties.RowEdit is RepositoryItemComboBox combo)
            {
                var box = new ComboBoxEdit(combo) { Loading = true, Enabled = !readOnly };
                box.SelectedIndex = value is bool b ? (b ? 0 : 1) : box.Items.IndexOf(value?.ToString());
                box.Loading = false;
                box.SelectedIndexChanged += (s, e) => { CloseEditor(); Focus(row); };
                return box;
            }
            if (row.Properties.RowEdit is RepositoryItemSpinEdit spin)
            {
                var number = (NumericUpDown)spin.CreateEditor();
                number.Value = Math.Min(number.Maximum, Math.Max(number.Minimum, Convert.ToDecimal(value ?? 0)));
                number.ReadOnly = readOnly;
                number.ValueChanged += (s, e) => Commit(row, number);
                editor = number;
            }
            else if (value is bool flag && row.Properties.RowEdit == null)
            {
                var check = new CheckBox { Checked = flag, Enabled = !readOnly };
                check.CheckedChanged += (s, e) => Commit(row, check);
                return check;
            }
            else
            {
                var text = new TextEdit(row.Properties.RowEdit as RepositoryItemTextEdit ?? new RepositoryItemTextEdit())
                { Text = value?.ToString() ?? "", ReadOnly = readOnly || row.Descriptor.IsReadOnly };
                text.TextChanged += (s, e) => { pendingEditor = text; pendingRow = row; };
                text.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CloseEditor(); };
                editor = text;
            }
            editor.Enter += (s, e) => Focus(row);
            editor.Leave += (s, e) => CloseEditor();
            return editor;
        }

        private void Focus(BaseRow row)
        {
            FocusedRow = row;
            FocusedRowChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Commit(BaseRow row, Control editor)
        {
            pendingEditor = null;
            pendingRow = null;
            if (row.Descriptor.IsReadOnly || selectedObject == null) return;
            object value;
            try
            {
                if (editor is NumericUpDown number) value = Convert.ChangeType(number.Value, row.Descriptor.PropertyType);
                else if (editor is CheckBox check) value = check.Checked;
                else value = Convert.ChangeType(editor.Text, row.Descriptor.PropertyType);
            }
            catch (Exception) { return; }
            if (Equals(value, row.Descriptor.GetValue(selectedObject))) return;
            row.Descriptor.SetValue(selectedObject, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, value));
        }
    }

    /// <summary>Shows the caption and description of the property grid's focused row.</summary>
    public class PropertyDescriptionControl : Label
    {
        private PropertyGridControl grid;
        public PropertyGridControl PropertyGrid
        {
            get => grid;
            set
            {
                grid = value;
                grid.FocusedRowChanged += (s, e) =>
                {
                    var row = grid.FocusedRow;
                    Text = row == null ? "" : row.Properties.Caption + Environment.NewLine + row.Descriptor.Description;
                };
            }
        }
    }
}
