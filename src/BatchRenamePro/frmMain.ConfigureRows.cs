/*
 * Sets up the vertical property grid that shows an item's settings. Internal fields are hidden,
 * the new-name and old-extension rows are pinned read-only at the top, and each editable field
 * gets its own caption and in-place editor. Related rows are then moved relative to newly added,
 * expanded category rows, one category per group, and the file-name-type row gets a length limit.
 * Every row is looked up by field name among rows the grid already built from its bound object, so
 * those fields must exist before this method runs.
 */
using System.Windows.Forms;
using BatchRename.Resources;
using BatchRenamePro.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraVerticalGrid;

namespace BatchRenamePro
{
    public partial class frmMain : RibbonForm
    {
        /// <summary>
        /// Each lookup below expects its field to exist in the grid; GetRowByFieldName returns null
        /// for an unknown name and the next member access then throws, so renaming a bound property
        /// means updating the matching literal here or the string-table entry.
        /// </summary>
        private void ConfigureRows()
        {
            // Index and original-name fields are hidden rather than removed, so they stay bound on
            // the object but are not shown to the user.
            propertyGrid.GetRowByFieldName("ItemIndex").Visible = false;
            propertyGrid.GetRowByFieldName("OldName").Visible = false;
            // The new name is shown for reference only: turning AllowEdit off makes it read-only,
            // and pinning it to the top keeps it visible while the other rows scroll.
            propertyGrid.GetRowByFieldName("NewName").Properties.Caption = "新文件名";
            propertyGrid.GetRowByFieldName("NewName").Properties.AllowEdit = false;
            propertyGrid.GetRowByFieldName("NewName").Fixed = DevExpress.XtraVerticalGrid.Rows.FixedStyle.Top;
            propertyGrid.GetRowByFieldName("EditContent").Visible = false;
            // The old extension gets the same read-only, pinned treatment as the new name, so both
            // stay together above the scrolling rows.
            propertyGrid.GetRowByFieldName("OldTail").Properties.Caption = "旧文件扩展名";
            propertyGrid.GetRowByFieldName("OldTail").Properties.AllowEdit = false;
            propertyGrid.GetRowByFieldName("OldTail").Fixed = DevExpress.XtraVerticalGrid.Rows.FixedStyle.Top;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row = propertyGrid.GetRowByFieldName("GroupIndex");
            row.Properties.Caption = "分组";
            // HideTextEditor makes the combo pick-only: the user can choose one of the two entries
            // but cannot type free text into the cell.
            RepositoryItemComboBox groupIndex = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            groupIndex.Items.Add(UiStrings.ResourceString01);
            groupIndex.Items.Add(UiStrings.ResourceString02);
            // Assigning RowEdit replaces the default editor for this row only; each row below gets
            // its own repository item, so changing one editor's settings affects no other row.
            row.Properties.RowEdit = groupIndex;
            propertyGrid.GetRowByFieldName("SelfFolderName").Visible = false;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row2 = propertyGrid.GetRowByFieldName("FilterOption");
            row2.Properties.Caption = "过滤选项";
            // Nine fixed choices, shown to the user in the order they are added here.
            RepositoryItemComboBox filterOption = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            filterOption.Items.Add(UiStrings.ResourceString31);
            filterOption.Items.Add(UiStrings.ResourceString32);
            filterOption.Items.Add(UiStrings.ResourceString33);
            filterOption.Items.Add(UiStrings.ResourceString34);
            filterOption.Items.Add(UiStrings.ResourceString35);
            filterOption.Items.Add(UiStrings.ResourceString36);
            filterOption.Items.Add(UiStrings.ResourceString37);
            filterOption.Items.Add(UiStrings.ResourceString38);
            filterOption.Items.Add(UiStrings.ResourceString39);
            row2.Properties.RowEdit = filterOption;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row3 = propertyGrid.GetRowByFieldName("FilterChar");
            row3.Properties.Caption = "过滤字符";
            // Both filter text rows cap typed input at 60 characters, each through its own editor
            // instance.
            RepositoryItemTextEdit filterChar = new RepositoryItemTextEdit();
            filterChar.MaxLength = 60;
            row3.Properties.RowEdit = filterChar;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row4 = propertyGrid.GetRowByFieldName("FilterChar2");
            row4.Properties.Caption = "过滤单词";
            RepositoryItemTextEdit txtMaxLength60 = new RepositoryItemTextEdit();
            txtMaxLength60.MaxLength = 60;
            row4.Properties.RowEdit = txtMaxLength60;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row5 = propertyGrid.GetRowByFieldName("StartIndex");
            row5.Properties.Caption = "起始位置";
            // Integer-only spinner from 1 to 99999; MaxLength 5 matches the five digits of the
            // upper bound, so a six-digit value such as 100000 cannot be typed.
            RepositoryItemSpinEdit spinEditStartIndex = new RepositoryItemSpinEdit()
            {
                MinValue = 1,
                MaxValue = 99999,
                Increment = 1,
                MaxLength = 5,
                IsFloatValue = false
            };
            row5.Properties.RowEdit = spinEditStartIndex;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row6 = propertyGrid.GetRowByFieldName("Place");
            row6.Properties.Caption = "位置";
            // Same integer spinner shape with a range of 1 to 5, so one character of input is
            // enough.
            RepositoryItemSpinEdit spinEditPlace = new RepositoryItemSpinEdit()
            {
                MinValue = 1,
                MaxValue = 5,
                Increment = 1,
                MaxLength = 1,
                IsFloatValue = false
            };
            row6.Properties.RowEdit = spinEditPlace;
            // The category row is appended to the end of the top-level rows and keeps the raw
            // caption "FilterChar" rather than a translated one.
            DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            categoryRow.Properties.Caption = "FilterChar";
            propertyGrid.Rows.Add(categoryRow);
            // Rows are moved in this array's order, each relative to the category row, so
            // reordering the entries changes where the rows end up within the group.
            var baseRows = new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {row,row6,row5,row4,row3,row2
            };
            // Expanded up front so the grouped rows are visible without the user opening the
            // category.
            categoryRow.Expanded = true;
            for (int j = 0; j < baseRows.Length; j++)
            {
                propertyGrid.MoveRow(baseRows[j], categoryRow, false);
            }
            // The same two-choice, pick-only combo used for GroupIndex; every group below repeats
            // this pattern with its own combo instance.
            DevExpress.XtraVerticalGrid.Rows.BaseRow row7 = propertyGrid.GetRowByFieldName("AddUpIndex");
            row7.Properties.Caption = "分组";
            RepositoryItemComboBox addupIndex = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            addupIndex.Items.Add(UiStrings.ResourceString01);
            addupIndex.Items.Add(UiStrings.ResourceString02);
            row7.Properties.RowEdit = addupIndex;
            // The path row keeps its default caption; only its editor changes, to a 60-character
            // text box.
            DevExpress.XtraVerticalGrid.Rows.BaseRow row8 = propertyGrid.GetRowByFieldName("AddUpPath");
            RepositoryItemTextEdit txtMaxLength602 = new RepositoryItemTextEdit();
            txtMaxLength602.MaxLength = 60;
            row8.Properties.RowEdit = txtMaxLength602;
            // Repeats the filter group's steps: add a category, expand it, then move the group's
            // rows relative to it.
            DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow2 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            categoryRow2.Properties.Caption = "AddUpPath";
            propertyGrid.Rows.Add(categoryRow2);
            var rowsAddup = new DevExpress.XtraVerticalGrid.Rows.BaseRow[] { row7, row8 };
            categoryRow2.Expanded = true;
            foreach (var item in rowsAddup)
            {
                propertyGrid.MoveRow(item, categoryRow2, false);
            }
            // These two field names come from the string table at run time instead of literals, so
            // the lookups only succeed if the table returns names that exactly match the bound
            // properties.
            string optionIndexField = QueryStrings.StringTable.GetString(26582);
            string optionPathField = QueryStrings.StringTable.GetString(26610);
            DevExpress.XtraVerticalGrid.Rows.BaseRow row16 = propertyGrid.GetRowByFieldName(optionIndexField);
            row16.Properties.Caption = "分组";
            RepositoryItemComboBox optionIndex = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            optionIndex.Items.Add(UiStrings.ResourceString01);
            optionIndex.Items.Add(UiStrings.ResourceString02);
            row16.Properties.RowEdit = optionIndex;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row17 = propertyGrid.GetRowByFieldName(optionPathField);
            RepositoryItemTextEdit txtMaxLength604 = new RepositoryItemTextEdit();
            txtMaxLength604.MaxLength = 60;
            row17.Properties.RowEdit = txtMaxLength604;
            DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow5 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            // The category caption reuses the looked-up path field name itself.
            categoryRow5.Properties.Caption = optionPathField;
            propertyGrid.Rows.Add(categoryRow5);
            var rowsOption = new DevExpress.XtraVerticalGrid.Rows.BaseRow[] { row16, row17 };
            categoryRow5.Expanded = true;
            foreach (var item in rowsOption)
            {
                propertyGrid.MoveRow(item, categoryRow5, false);
            }
            DevExpress.XtraVerticalGrid.Rows.BaseRow row9 = propertyGrid.GetRowByFieldName("AddUpAddIndex");
            row9.Properties.Caption = "分组";
            RepositoryItemComboBox addUpAddIndex = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            addUpAddIndex.Items.Add(UiStrings.ResourceString01);
            addUpAddIndex.Items.Add(UiStrings.ResourceString02);
            row9.Properties.RowEdit = addUpAddIndex;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row10 = propertyGrid.GetRowByFieldName("AddUpAddPos");
            // Unlike the 1-based StartIndex and Place spinners, this position spinner allows 0 and
            // goes up to 9999; MaxLength 4 and the "d" mask keep input to whole decimal digits.
            RepositoryItemSpinEdit spinEditAddUpAddPos = new RepositoryItemSpinEdit()
            {
                MinValue = 0,
                MaxValue = 9999,
                Increment = 1,
                MaxLength = 4,
                EditMask = "d",
                IsFloatValue = false
            };
            row10.Properties.RowEdit = spinEditAddUpAddPos;
            DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow3 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            categoryRow3.Properties.Caption = "AddUpAddPos";
            propertyGrid.Rows.Add(categoryRow3);
            var rowsAddupPos = new DevExpress.XtraVerticalGrid.Rows.BaseRow[] { row9, row10 };
            categoryRow3.Expanded = true;
            foreach (var item in rowsAddupPos)
            {
                propertyGrid.MoveRow(item, categoryRow3, false);
            }
            // The same group-combo and 60-character path pattern as the AddUp and option groups,
            // placed under its own category.
            DevExpress.XtraVerticalGrid.Rows.BaseRow row11 = propertyGrid.GetRowByFieldName("AddUpReNameIndex");
            row11.Properties.Caption = "分组";
            RepositoryItemComboBox addUpReNameIndex = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            addUpReNameIndex.Items.Add(UiStrings.ResourceString01);
            addUpReNameIndex.Items.Add(UiStrings.ResourceString02);
            row11.Properties.RowEdit = addUpReNameIndex;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row12 = propertyGrid.GetRowByFieldName("AddUpReNamePath");
            RepositoryItemTextEdit txtMaxLength603 = new RepositoryItemTextEdit();
            txtMaxLength603.MaxLength = 60;
            row12.Properties.RowEdit = txtMaxLength603;
            DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow4 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            categoryRow4.Properties.Caption = "AddUpReNamePath";
            propertyGrid.Rows.Add(categoryRow4);
            var rowsReName = new DevExpress.XtraVerticalGrid.Rows.BaseRow[] { row11, row12 };
            categoryRow4.Expanded = true;
            foreach (var item in rowsReName)
            {
                propertyGrid.MoveRow(item, categoryRow4, false);
            }
            // The Sort row reuses the two-choice combo; its caption matches the other group
            // selectors, so only the category caption tells these groups apart.
            DevExpress.XtraVerticalGrid.Rows.BaseRow row13 = propertyGrid.GetRowByFieldName("Sort");
            row13.Properties.Caption = "分组";
            RepositoryItemComboBox sort = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            sort.Items.Add(UiStrings.ResourceString01);
            sort.Items.Add(UiStrings.ResourceString02);
            row13.Properties.RowEdit = sort;
            // Only SortType2 is offered for editing; SortType stays bound but hidden.
            propertyGrid.GetRowByFieldName("SortType").Visible = false;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row14 = propertyGrid.GetRowByFieldName("SortType2");
            row14.Properties.Caption = "SortType";
            RepositoryItemComboBox sortType2 = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            // The combo gets one item per entry of UiStrings.StringList, in array order, so
            // changing that array changes the choices here without touching this loop.
            for (int i = 0; i < UiStrings.StringList.Length; i++)
            {
                sortType2.Items.Add(UiStrings.StringList[i]);
            }
            row14.Properties.RowEdit = sortType2;
            // Despite the row-style name, this is a category row, like the others, holding the
            // sort selector and the sort type.
            DevExpress.XtraVerticalGrid.Rows.CategoryRow row20 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            row20.Properties.Caption = "SortType";
            propertyGrid.Rows.Add(row20);
            var rows = new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                row13,
                row14
            };
            row20.Expanded = true;
            foreach (var item in rows)
            {
                propertyGrid.MoveRow(item, row20, false);
            }
            // This field name also comes from the string table, so the same exact-match rule
            // applies as for the option rows.
            DevExpress.XtraVerticalGrid.Rows.BaseRow row18 = propertyGrid.GetRowByFieldName(QueryStrings.StringTable.GetString(26802));
            row18.Properties.Caption = "分组";
            RepositoryItemComboBox attachIndex = new RepositoryItemComboBox()
            { TextEditStyle = TextEditStyles.HideTextEditor };
            attachIndex.Items.Add(UiStrings.ResourceString01);
            attachIndex.Items.Add(UiStrings.ResourceString02);
            row18.Properties.RowEdit = attachIndex;
            DevExpress.XtraVerticalGrid.Rows.BaseRow row15 = propertyGrid.GetRowByFieldName("AttachFileName");
            // The attached file name is limited to 30 characters, half of the 60 used by the other
            // text rows.
            RepositoryItemTextEdit txtMaxLength30 = new RepositoryItemTextEdit();
            txtMaxLength30.MaxLength = 30;
            row15.Properties.RowEdit = txtMaxLength30;
            DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow6 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            categoryRow6.Properties.Caption = "AttachFileName";
            propertyGrid.Rows.Add(categoryRow6);
            var rowsAttach = new DevExpress.XtraVerticalGrid.Rows.BaseRow[] { row18, row15 };
            categoryRow6.Expanded = true;
            foreach (var item in rowsAttach)
            {
                propertyGrid.MoveRow(item, categoryRow6, false);
            }
            // The file-name-type row keeps its default caption and stays outside every category;
            // it only gets a 255-character limit.
            propertyGrid.GetRowByFieldName("FileNameType").Properties.RowEdit = new RepositoryItemTextEdit()
            {
                MaxLength = 255
            };
        }
    }
}
