// Stand-in for the DevExpress UI library (not served by any registry here): the grid of
// DevExpress.XtraGrid on a plain Windows Forms DataGridView in virtual mode. The view shows the
// bound list in its columns, keeps a check-box selection of rows, sorts by a column header and
// maps row handles (positions on screen) to list indexes. Only what the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption, object tag, Action click) { Caption = caption; Tag = tag; Click = click; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        internal Action Click;
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting,
        MenuColumnGroup, MenuColumnGroupBox, MenuColumnFilterEditor, MenuColumnColumnCustomization
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();
        public void Hide(GridStringId id)
        {
            foreach (var item in Items.Where(i => Equals(i.Tag, id))) item.Visible = false;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class ViewCollection : List<BaseView>
    {
        public new void AddRange(IEnumerable<BaseView> views) { base.AddRange(views); }
    }

    /// <summary>The grid control: a DataGridView whose rows and cells its MainView supplies.</summary>
    public class GridControl : DataGridView
    {
        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            RowHeadersWidth = 24;
            BackgroundColor = SystemColors.Window;
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) value.GridControl = this; }
        }

        public new object DataSource
        {
            get => dataSource;
            set { dataSource = value; (mainView as GridView)?.LayoutChanged(); RefreshDataSource(); }
        }

        // A click on a ribbon button keeps the grid as the form's active control, as in the library.
        public bool IsFocused => ContainsFocus || FindForm()?.ActiveControl == this;
        public new bool Focused => IsFocused;

        public void RefreshDataSource() { (mainView as GridView)?.RefreshData(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
    }

    public class GridColumn
    {
        private bool visible;
        private int visibleIndex = -1, width = 75;
        private string caption = "";
        internal GridView View;
        internal ColumnSortOrder SortOrder;

        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public ColumnSortMode SortMode { get; set; }
        public string Caption { get => caption; set { caption = value; View?.LayoutChanged(); } }
        public int Width { get => width; set { width = value; View?.LayoutChanged(); } }
        public bool Visible { get => visible; set { visible = value; View?.LayoutChanged(); } }
        /// <summary>
        /// Setting VisibleIndex to -1 does not hide a shown column in this stub, since only a value
        /// of zero or more changes visibility; in DevExpress a negative VisibleIndex hides the
        /// column.
        /// </summary>
        public int VisibleIndex { get => visible ? visibleIndex : -1; set { visibleIndex = value; if (value >= 0) visible = true; View?.LayoutChanged(); } }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }
        public new void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (var column in columns) { column.View = view; Add(column); }
            view.LayoutChanged();
        }
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
    }

    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int ListSourceRowIndex1 { get; internal set; }
        public int ListSourceRowIndex2 { get; internal set; }
        public object Value1 { get; internal set; }
        public object Value2 { get; internal set; }
        public bool Handled { get; set; }
        public int Result { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public virtual GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, RowIndicator, Column }
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = int.MinValue;
        public GridColumn Column { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        /// <summary>
        /// AllowFilter and AllowGroup are not read in this stub, which has no filtering or
        /// grouping; only AllowSort is checked, on header clicks.
        /// </summary>
        public bool AllowSort { get; set; } = true;
    }
    /// <summary>
    /// AllowFindPanel is stored but never read; this stub has no find panel, unlike DevExpress,
    /// which shows one when it is allowed.
    /// </summary>
    public class GridOptionsFind { public bool AllowFindPanel { get; set; } }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        /// <summary>
        /// Only EnableColumnMenu is read in this stub; the other menu options change nothing, as
        /// there are no footer, group panel or summary menus here.
        /// </summary>
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
        public bool ShowAutoFilterRowItem { get; set; }
        public bool ShowDateTimeGroupIntervalItems { get; set; }
        public bool ShowGroupSortSummaryItems { get; set; }
        public bool ShowSplitItem { get; set; }
    }
    public class GridOptionsSelection
    {
        public int CheckBoxSelectorColumnWidth { get; set; } = 30;
        /// <summary>
        /// MultiSelect is not read in this stub: the check box column appears whenever
        /// MultiSelectMode is CheckBoxRowSelect, whereas DevExpress shows that column only when
        /// MultiSelect is also true.
        /// </summary>
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }
    /// <summary>
    /// ShowGroupPanel is stored but not read; this stub never draws a group panel, while in
    /// DevExpress its default of true shows one above the rows.
    /// </summary>
    public class GridOptionsView { public bool ShowGroupPanel { get; set; } = true; }
    public class GridViewAppearances { public AppearanceObject FocusedCell { get; } = new AppearanceObject(); }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public GridViewMenu Menu { get; internal set; }
        public bool Allow { get; set; } = true;
        public GridHitInfo HitInfo { get; internal set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>The editor of the cell being edited; its value changes as the user edits.</summary>
    public class GridCellEditor : XtraEditors.BaseEdit { }

    public class GridView : BaseView
    {
        private GridControl grid;
        private List<int> order = new List<int>();
        private readonly HashSet<object> selected = new HashSet<object>(ReferenceEqualityComparer.Instance);
        private int focusedRowHandle = int.MinValue;
        private object focusedObject;
        private int sortLock;
        private bool syncing;
        private Form customizationForm;
        private DataGridViewCheckBoxColumn selectorColumn;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// FocusRectStyle is stored but never read here; DevExpress uses it to choose how the
        /// focused cell or row is outlined.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event RowCellStyleEventHandler RowCellStyle;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event EventHandler EndSorting;
        public event EventHandler ShownEditor;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;

        public override GridControl GridControl
        {
            get => grid;
            set
            {
                if (grid == value || value == null) return;
                grid = value;
                grid.CellValueNeeded += OnCellValueNeeded;
                grid.CellValuePushed += OnCellValuePushed;
                grid.CellFormatting += OnCellFormatting;
                grid.CellContentClick += OnCellContentClick;
                grid.CurrentCellChanged += OnCurrentCellChanged;
                grid.CellBeginEdit += OnCellBeginEdit;
                grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
                grid.MouseUp += OnMouseUp;
                grid.Enter += (s, e) => GotFocus?.Invoke(this, EventArgs.Empty);
                grid.Leave += (s, e) => LostFocus?.Invoke(this, EventArgs.Empty);
                grid.DataError += (s, e) => e.ThrowException = false;
                LayoutChanged();
            }
        }

        private IList List => grid?.DataSource as IList;

        // As in the library, rows added to an unsorted bound list count at once, before a refresh.
        public int RowCount
        {
            get
            {
                if (List != null && List.Count != order.Count && SortedColumns.Count == 0) RefreshData();
                return order.Count;
            }
        }

        public object GetRow(int rowHandle) => IsValid(rowHandle) ? List[order[rowHandle]] : null;

        public int ViewRowHandleToDataSourceIndex(int rowHandle) => IsValid(rowHandle) ? order[rowHandle] : -1;

        private bool IsValid(int rowHandle) => rowHandle >= 0 && rowHandle < order.Count && List != null;

        private static object GetValue(object row, string fieldName)
        {
            if (row == null) return null;
            var property = TypeDescriptor.GetProperties(row)[fieldName];
            return property?.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, string fieldName) => GetValue(GetRow(rowHandle), fieldName);

        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column.FieldName);

        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) => GetValue(List[listSourceRowIndex], fieldName);

        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), value);

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            var property = row == null ? null : TypeDescriptor.GetProperties(row)[column.FieldName];
            // As in the library, a value equal to the cell's own changes nothing and raises no event.
            if (property == null || property.IsReadOnly || Equals(property.GetValue(row), value)) return;
            property.SetValue(row, value);
            grid?.InvalidateRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        // ---- selection ----
        public int SelectedRowsCount => GetSelectedRows().Length;

        public int[] GetSelectedRows()
        {
            var rows = new List<int>();
            for (int i = 0; i < order.Count; i++) if (selected.Contains(GetRow(i))) rows.Add(i);
            return rows.ToArray();
        }

        public bool IsRowSelected(int rowHandle) => IsValid(rowHandle) && selected.Contains(GetRow(rowHandle));

        public void SelectRow(int rowHandle) => SetSelected(rowHandle, true);

        public void UnselectRow(int rowHandle) => SetSelected(rowHandle, false);

        public void InvertRowSelection(int rowHandle) => SetSelected(rowHandle, !IsRowSelected(rowHandle));

        private void SetSelected(int rowHandle, bool value)
        {
            if (!IsValid(rowHandle) || IsRowSelected(rowHandle) == value) return;
            if (value) selected.Add(GetRow(rowHandle)); else selected.Remove(GetRow(rowHandle));
            grid?.InvalidateRow(rowHandle);
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(value ? CollectionChangeAction.Add : CollectionChangeAction.Remove, rowHandle));
        }

        public void SelectAll()
        {
            for (int i = 0; i < order.Count; i++) selected.Add(GetRow(i));
            grid?.Invalidate();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, int.MinValue));
        }

        public void ClearSelection()
        {
            selected.Clear();
            grid?.Invalidate();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, int.MinValue));
        }

        public void DeleteSelectedRows()
        {
            if (List == null) return;
            foreach (var row in selected.ToList()) List.Remove(row);
            selected.Clear();
            RefreshData();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, int.MinValue));
        }

        // ---- focus ----
        public int FocusedRowHandle
        {
            get => focusedRowHandle;
            set
            {
                int previous = focusedRowHandle;
                focusedRowHandle = IsValid(value) ? value : (order.Count > 0 ? order.Count - 1 : int.MinValue);
                focusedObject = GetRow(focusedRowHandle);
                SyncCurrentCell();
                if (previous != focusedRowHandle)
                    FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focusedRowHandle));
            }
        }

        public GridColumn FocusedColumn => grid?.CurrentCell == null ? null : grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn;

        public XtraEditors.BaseEdit ActiveEditor { get; private set; }

        private void SyncCurrentCell()
        {
            if (grid == null || syncing) return;
            syncing = true;
            try
            {
                var first = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (focusedRowHandle >= 0 && focusedRowHandle < grid.RowCount && first != null)
                    grid.CurrentCell = grid[grid.CurrentCell?.ColumnIndex ?? first.Index, focusedRowHandle];
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || grid.CurrentCell == null) return;
            syncing = true;
            try { FocusedRowHandle = grid.CurrentCell.RowIndex; }
            finally { syncing = false; }
        }

        // ---- sorting ----
        public List<GridColumn> SortedColumns => Columns.Where(c => c.SortOrder != ColumnSortOrder.None).ToList();

        public void BeginSort() { sortLock++; }

        public void EndSort() { if (--sortLock <= 0) { sortLock = 0; RefreshData(); } }

        public void ClearSorting()
        {
            foreach (var column in Columns) column.SortOrder = ColumnSortOrder.None;
            RefreshData();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        private void SortBy(GridColumn column, ColumnSortOrder sortOrder)
        {
            foreach (var c in Columns) c.SortOrder = ColumnSortOrder.None;
            column.SortOrder = sortOrder;
            RefreshData();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        private int Compare(GridColumn column, int index1, int index2)
        {
            object v1 = GetValue(List[index1], column.FieldName), v2 = GetValue(List[index2], column.FieldName);
            // Only Custom mode changes the comparison in this stub; DisplayText sorts by the raw
            // values here, while DevExpress compares the formatted text for that mode.
            if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                var args = new CustomColumnSortEventArgs { Column = column, ListSourceRowIndex1 = index1, ListSourceRowIndex2 = index2, Value1 = v1, Value2 = v2 };
                CustomColumnSort(this, args);
                if (args.Handled) return args.Result;
            }
            return Comparer.Default.Compare(v1, v2);
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null) { if (e.Button == MouseButtons.Left) { if (SelectedRowsCount == RowCount) ClearSelection(); else SelectAll(); } return; }
            if (e.Button == MouseButtons.Right) { ShowColumnMenu(column, grid.PointToClient(Cursor.Position)); return; }
            if (!OptionsCustomization.AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            SortBy(column, column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending);
        }

        private void ShowColumnMenu(GridColumn column, Point location)
        {
            var menu = new GridViewMenu();
            menu.Items.Add(new DXMenuItem("Sort Ascending", GridStringId.MenuColumnSortAscending, () => SortBy(column, ColumnSortOrder.Ascending)));
            menu.Items.Add(new DXMenuItem("Sort Descending", GridStringId.MenuColumnSortDescending, () => SortBy(column, ColumnSortOrder.Descending)));
            menu.Items.Add(new DXMenuItem("Clear Sorting", GridStringId.MenuColumnClearSorting, ClearSorting));
            // Grouping and the filter editor have no action in this stub, so these entries are
            // shown disabled; in DevExpress they group by the column, show the group box or open
            // the filter editor.
            menu.Items.Add(new DXMenuItem("Group By This Column", GridStringId.MenuColumnGroup, null));
            menu.Items.Add(new DXMenuItem("Group By Box", GridStringId.MenuColumnGroupBox, null));
            menu.Items.Add(new DXMenuItem("Filter Editor", GridStringId.MenuColumnFilterEditor, null));
            menu.Items.Add(new DXMenuItem("Column Chooser", GridStringId.MenuColumnColumnCustomization, ShowCustomization));
            var args = new PopupMenuShowingEventArgs { Menu = menu, HitInfo = new GridHitInfo { HitTest = GridHitTest.Column, Column = column } };
            // PopupMenuShowing is raised here only for right-clicks on a column header, with a hit
            // of Column; DevExpress also raises it for row, footer and group panel menus.
            PopupMenuShowing?.Invoke(this, args);
            if (!args.Allow || !OptionsMenu.EnableColumnMenu) return;
            var strip = new ContextMenuStrip();
            foreach (var item in menu.Items.Where(i => i.Visible))
            {
                var entry = strip.Items.Add(item.Caption, item.ImageOptions.Image);
                entry.Enabled = item.Click != null;
                var click = item.Click;
                entry.Click += (s, e) => click?.Invoke();
            }
            strip.Show(grid, location);
        }

        // ---- data and layout ----
        public void RefreshData()
        {
            if (grid == null) return;
            IList list = List;
            int count = list?.Count ?? 0;
            var rows = Enumerable.Range(0, count).ToList();
            // Rows are sorted by one column only, the first in Columns order whose SortOrder is
            // set; DevExpress can sort by several columns at once, ranked by their sort index.
            var sortColumn = SortedColumns.FirstOrDefault();
            if (sortColumn != null && sortLock == 0)
            {
                int sign = sortColumn.SortOrder == ColumnSortOrder.Descending ? -1 : 1;
                // OrderBy keeps the list order among equal values, so with an Ascending sort on
                // values 3, 1, 3 at indexes 0, 1, 2 the order becomes 1, 0, 2.
                rows = rows.OrderBy(i => i, Comparer<int>.Create((a, b) => sign * Compare(sortColumn, a, b))).ToList();
            }
            else if (sortColumn != null)
            {
                // Under BeginSort, rows keep their last order; indexes past the list's new end are
                // dropped and rows added since are appended in list order, so no sort runs until
                // EndSort brings the lock back to zero.
                rows = order.Where(i => i < count).Concat(rows.Except(order)).ToList();
            }
            order = rows;
            if (list != null) selected.RemoveWhere(o => !list.Contains(o));
            ShowRows();
            // The focus stays on its row handle, kept inside the rows there are.
            int previous = focusedRowHandle;
            object previousObject = focusedObject;
            focusedRowHandle = order.Count == 0 ? int.MinValue : Math.Min(Math.Max(focusedRowHandle, 0), order.Count - 1);
            focusedObject = GetRow(focusedRowHandle);
            SyncCurrentCell();
            grid.Invalidate();
            if (previous != focusedRowHandle || !ReferenceEquals(previousObject, focusedObject))
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focusedRowHandle));
        }

        internal void LayoutChanged()
        {
            if (grid == null) return;
            grid.Columns.Clear();
            grid.RowHeadersVisible = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect;
            if (OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
            {
                selectorColumn = new DataGridViewCheckBoxColumn { Width = OptionsSelection.CheckBoxSelectorColumnWidth, HeaderText = "", ReadOnly = true, Frozen = true };
                grid.Columns.Add(selectorColumn);
            }
            foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                bool isBool = List != null && ListBindingHelper.GetListItemProperties(List)[column.FieldName]?.PropertyType == typeof(bool);
                DataGridViewColumn gc = isBool ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gc.HeaderText = column.Caption;
                gc.Width = column.Width;
                gc.Name = column.Name;
                gc.Tag = column;
                gc.SortMode = DataGridViewColumnSortMode.Programmatic;
                gc.ReadOnly = !(OptionsBehavior.Editable && column.OptionsColumn.AllowEdit);
                grid.Columns.Add(gc);
            }
            // A virtual-mode grid drops its rows with its columns: the rows shown are set again.
            ShowRows();
            SyncCurrentCell();
            grid.Invalidate();
        }

        // Sets the grid's row count to the view's rows; the grid's own current-cell changes meanwhile are not the user's.
        private void ShowRows()
        {
            syncing = true;
            try { grid.RowCount = order.Count; }
            finally { syncing = false; }
        }

        public void BestFitColumns() { grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }

        public void MakeRowVisible(int rowHandle)
        {
            if (grid != null && rowHandle >= 0 && rowHandle < grid.RowCount) grid.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        public void CloseEditor() { PostEditor(); grid?.EndEdit(); ActiveEditor = null; }

        public void PostEditor()
        {
            var cell = grid?.CurrentCell;
            if (ActiveEditor?.EditValue == null || cell == null) { grid?.CommitEdit(DataGridViewDataErrorContexts.Commit); return; }
            object value = ActiveEditor.EditValue;
            ActiveEditor.EditValue = null;
            grid.CancelEdit();
            SetRowCellValue(cell.RowIndex, (GridColumn)grid.Columns[cell.ColumnIndex].Tag, value);
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            var hit = grid.HitTest(point.X, point.Y);
            var info = new GridHitInfo { RowHandle = hit.RowIndex };
            if (hit.Type == DataGridViewHitTestType.RowHeader || (hit.Type == DataGridViewHitTestType.Cell && grid.Columns[hit.ColumnIndex] == selectorColumn))
                info.HitTest = GridHitTest.RowIndicator;
            else if (hit.Type == DataGridViewHitTestType.Cell)
            {
                info.HitTest = GridHitTest.RowCell;
                info.Column = grid.Columns[hit.ColumnIndex].Tag as GridColumn;
            }
            else if (hit.Type == DataGridViewHitTestType.ColumnHeader) info.HitTest = GridHitTest.Column;
            return info;
        }

        // ---- the column chooser: the columns that may be shown or hidden ----
        public Form CustomizationForm => customizationForm;

        public void ShowCustomization()
        {
            if (customizationForm != null) return;
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            var columns = Columns.Where(c => c.OptionsColumn.AllowShowHide).ToList();
            foreach (var column in columns) list.Items.Add(column.Caption, column.Visible);
            list.ItemCheck += (s, e) =>
            {
                var column = columns[e.Index];
                if (e.NewValue == CheckState.Checked) column.VisibleIndex = Columns.Count; else column.Visible = false;
            };
            customizationForm = new Form { Text = "Customization", FormBorderStyle = FormBorderStyle.SizableToolWindow, Size = new Size(200, 260), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false };
            customizationForm.Controls.Add(list);
            customizationForm.FormClosed += (s, e) => customizationForm = null;
            customizationForm.Show(grid.FindForm());
        }

        public void DestroyCustomization() { customizationForm?.Close(); customizationForm = null; }

        // ---- the DataGridView's events ----
        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!IsValid(e.RowIndex)) return;
            if (grid.Columns[e.ColumnIndex] == selectorColumn) { e.Value = IsRowSelected(e.RowIndex); return; }
            var column = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
            object value = GetRowCellValue(e.RowIndex, column);
            e.Value = value is bool ? value : column.DisplayFormat.Format(value);
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column != null) SetRowCellValue(e.RowIndex, column, e.Value);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null || !IsValid(e.RowIndex)) return;
            var appearance = new AppearanceObject();
            if (column.AppearanceCell.Options.UseForeColor) appearance.ForeColor = column.AppearanceCell.ForeColor;
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
            if (appearance.ForeColor != Color.Empty) e.CellStyle.ForeColor = appearance.ForeColor;
            if (column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far) e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        private void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var gc = grid.Columns[e.ColumnIndex];
            if (gc == selectorColumn) { InvertRowSelection(e.RowIndex); return; }
            // A click on an editable check box changes the editor's value; PostEditor writes it to the row.
            if (gc is DataGridViewCheckBoxColumn && !gc.ReadOnly && ActiveEditor != null)
            {
                ActiveEditor.EditValue = !(GetRowCellValue(e.RowIndex, (GridColumn)gc.Tag) is true);
                ActiveEditor.RaiseEditValueChanged();
            }
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            ActiveEditor = new GridCellEditor();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && grid.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.RowHeader)
                InvertRowSelection(grid.HitTest(e.X, e.Y).RowIndex);
        }
    }

    internal sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();
        public new bool Equals(object x, object y) => ReferenceEquals(x, y);
        public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
    }
}
