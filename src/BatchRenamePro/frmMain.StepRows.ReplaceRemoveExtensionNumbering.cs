/*
 * Sets up the shared property grid for one of four kinds of rename step, chosen by which method is
 * called: replace text, remove a substring, change an extension, or add numbering. Each method
 * hides the NewRecord and TaskID rows and pins a read-only TaskName header. It then attaches
 * editors to the rows that kind of step uses. Where a raw field has a ...String twin (TargetType,
 * ActionType), the raw row is hidden and the twin gets a pick-only combo whose
 * SelectedIndexChanged goes to a handler for that step kind. The methods share no state other than
 * the grid, and each call creates new editor objects.
 */
using System;
using BatchRename.Resources;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace BatchRenamePro
{
	public partial class frmMain : RibbonForm
	{
		/// <summary>
		/// Sets up the property grid rows for a Replace step. Each row is looked up by a
		/// property name of the step. If a name matches no row, the lookup gives null and
		/// the property access that follows throws.
		/// </summary>
		private void ConfigureReplaceRows()
		{
			// Rows are found by the bare member name that nameof yields, so the type written
			// inside nameof plays no part in the lookup; only the member name has to match a row's
			// field name.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			// The caption is read from the string table by numeric key, and all four step kinds
			// use the same key for this header row.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.GetString(25592);
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			// FixedStyle.Top pins the step name row so it stays in view while the rest of the grid
			// scrolls.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			// The raw TargetType row is hidden, and the TargetTypeString row below is the one the
			// user sees and edits.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			BaseRow baseRow = this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString));
			baseRow.Properties.Caption = QueryStrings.StringTable.GetString(25650);
			// This combo is created fresh on each call, so the handler attached below goes onto
			// the new object only and does not pile up on editors from earlier calls.
			RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString03);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString04);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString05);
			// DisableTextEditor makes the box pick-only, so the value is always one of the three
			// listed items (indices 0 to 2) and never typed free text.
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox.SelectedIndexChanged += new EventHandler(this.ReplaceTargetChanged);
			baseRow.Properties.RowEdit = repositoryItemComboBox;
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.OldString)).Properties.Caption = QueryStrings.StringTable.GetString(25798);
			// The search text and the replacement text are each capped at 64 characters, and each
			// row gets its own editor instance.
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 64;
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.OldString)).Properties.RowEdit = repositoryItemTextEdit;
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.NewString)).Properties.Caption = QueryStrings.StringTable.GetString(25822);
			RepositoryItemTextEdit repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			repositoryItemTextEdit2.MaxLength = 64;
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.NewString)).Properties.RowEdit = repositoryItemTextEdit2;
			// ActionType is handled the same way as the target. The raw row is hidden, and
			// ActionTypeString shows a pick-only combo of three mode items, ResourceString10 to
			// ResourceString12.
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.ActionType)).Visible = false;
			BaseRow baseRow2 = this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.ActionTypeString));
			baseRow2.Properties.Caption = QueryStrings.StringTable.GetString(25742);
			RepositoryItemComboBox repositoryItemComboBox2 = new RepositoryItemComboBox();
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString10);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString11);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString12);
			repositoryItemComboBox2.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox2.SelectedIndexChanged += new EventHandler(this.ReplaceModeChanged);
			baseRow2.Properties.RowEdit = repositoryItemComboBox2;
			// Case sensitivity is offered as a two-item pick-only combo of ResourceString01 and
			// ResourceString02, not a check box, and changes go to ReplaceCaseSensitiveChanged.
			BaseRow baseRow3 = this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.CaseSensitive));
			baseRow3.Properties.Caption = QueryStrings.StringTable.GetString(25846);
			RepositoryItemComboBox repositoryItemComboBox3 = new RepositoryItemComboBox();
			repositoryItemComboBox3.Items.Add(UiStrings.ResourceString01);
			repositoryItemComboBox3.Items.Add(UiStrings.ResourceString02);
			repositoryItemComboBox3.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox3.SelectedIndexChanged += new EventHandler(this.ReplaceCaseSensitiveChanged);
			baseRow3.Properties.RowEdit = repositoryItemComboBox3;
			// Description has the longer 255-character cap. No caption is set for it here, so the
			// row keeps the caption it already has.
			RepositoryItemTextEdit repositoryItemTextEdit3 = new RepositoryItemTextEdit();
			repositoryItemTextEdit3.MaxLength = 255;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit3;
		}

		/// <summary>
		/// Sets up a Remove step. It matches the Replace step except for the text row and the items
		/// and handlers of the mode combo.
		/// </summary>
		private void ConfigureRemoveRows()
		{
			// The header and target rows are set up just as for Replace, except that the target
			// combo reports to RemoveTargetChanged.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.GetString(25592);
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			BaseRow baseRow = this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString));
			baseRow.Properties.Caption = QueryStrings.StringTable.GetString(25650);
			RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString03);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString04);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString05);
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox.SelectedIndexChanged += new EventHandler(this.RemoveTargetChanged);
			baseRow.Properties.RowEdit = repositoryItemComboBox;
			// A single Substring row takes the place of the OldString and NewString pair. Its
			// caption uses a different string-table key, and its text is capped at 64 characters.
			this.propertyGrid.GetRowByFieldName(nameof(RemoveTasks.TaskRecord.Substring)).Properties.Caption = QueryStrings.StringTable.GetString(12732);
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 64;
			this.propertyGrid.GetRowByFieldName(nameof(RemoveTasks.TaskRecord.Substring)).Properties.RowEdit = repositoryItemTextEdit;
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.ActionType)).Visible = false;
			BaseRow baseRow2 = this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.ActionTypeString));
			baseRow2.Properties.Caption = QueryStrings.StringTable.GetString(25742);
			RepositoryItemComboBox repositoryItemComboBox2 = new RepositoryItemComboBox();
			// The Remove mode items are ResourceString13 to ResourceString15, a different set from
			// Replace's ResourceString10 to ResourceString12.
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString13);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString14);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString15);
			repositoryItemComboBox2.TextEditStyle = TextEditStyles.DisableTextEditor;
			// Each step type wires its own handlers, so a change here never reaches the Replace
			// step's handlers.
			repositoryItemComboBox2.SelectedIndexChanged += new EventHandler(this.RemoveModeChanged);
			baseRow2.Properties.RowEdit = repositoryItemComboBox2;
			// Case sensitivity uses the same two items as Replace, but changes go to
			// RemoveCaseSensitiveChanged.
			BaseRow baseRow3 = this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.CaseSensitive));
			baseRow3.Properties.Caption = QueryStrings.StringTable.GetString(25846);
			RepositoryItemComboBox repositoryItemComboBox3 = new RepositoryItemComboBox();
			repositoryItemComboBox3.Items.Add(UiStrings.ResourceString01);
			repositoryItemComboBox3.Items.Add(UiStrings.ResourceString02);
			repositoryItemComboBox3.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox3.SelectedIndexChanged += new EventHandler(this.RemoveCaseSensitiveChanged);
			baseRow3.Properties.RowEdit = repositoryItemComboBox3;
			RepositoryItemTextEdit repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			repositoryItemTextEdit2.MaxLength = 255;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit2;
		}

		/// <summary>
		/// Sets up a Change extension step. It has no drop-downs; the row that is a combo in the others
		/// is made read-only and pinned here.
		/// </summary>
		private void ConfigureChangeExtensionRows()
		{
			// This method never touches the ActionType, ActionTypeString or CaseSensitive rows and
			// wires no event handlers, so nothing here reacts to a change made by the user.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.GetString(25592);
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			// The target row keeps its caption but gets no combo. With AllowEdit off, its value
			// can be read but not changed.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString)).Properties.Caption = QueryStrings.StringTable.GetString(25650);
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString)).Properties.AllowEdit = false;
			// Two rows are now pinned to the top for this step type: this one and the header row above.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString)).Fixed = FixedStyle.Top;
			// The old and new extensions each get their own 64-character text editor, the same cap
			// as the search texts of the other steps.
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks.TaskRecord.OldExtension)).Properties.Caption = QueryStrings.StringTable.GetString(25878);
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 64;
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks.TaskRecord.OldExtension)).Properties.RowEdit = repositoryItemTextEdit;
			BaseRow baseRow = this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks.TaskRecord.NewExtension));
			baseRow.Properties.Caption = QueryStrings.StringTable.GetString(25908);
			RepositoryItemTextEdit repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			repositoryItemTextEdit2.MaxLength = 64;
			baseRow.Properties.RowEdit = repositoryItemTextEdit2;
			RepositoryItemTextEdit repositoryItemTextEdit3 = new RepositoryItemTextEdit();
			repositoryItemTextEdit3.MaxLength = 255;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit3;
		}

		/// <summary>
		/// Sets up a numbering step. It adds two number spinners with their own ranges besides the
		/// shared header and combos.
		/// </summary>
		private void ConfigureAddNumericalOrderRows()
		{
			// The header and target setup matches the other step kinds, and the target combo
			// reports to AddNumericalOrderTargetChanged.
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.GetString(25592);
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			BaseRow baseRow = this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString));
			baseRow.Properties.Caption = QueryStrings.StringTable.GetString(25650);
			RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString03);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString04);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString05);
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox.SelectedIndexChanged += new EventHandler(this.AddNumericalOrderTargetChanged);
			baseRow.Properties.RowEdit = repositoryItemComboBox;
			// Pattern gets a 64-character editor, but no caption is set for it, so the row keeps
			// its existing caption.
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 64;
			this.propertyGrid.GetRowByFieldName(nameof(AddNumericalOrderTasks.RenameTaskRecord.Pattern)).Properties.RowEdit = repositoryItemTextEdit;
			this.propertyGrid.GetRowByFieldName(nameof(AddNumericalOrderTasks.RenameTaskRecord.FromNumber)).Properties.Caption = QueryStrings.StringTable.GetString(25938);
			// FromNumber is a whole-number spinner from 0 to 99999. MaxLength 5 matches the five
			// digits of 99999, and IsFloatValue false blocks fractions, so one spin step moves 41
			// to 42.
			RepositoryItemSpinEdit repositoryItemSpinEdit = new RepositoryItemSpinEdit();
			repositoryItemSpinEdit.MinValue = 0m;
			repositoryItemSpinEdit.MaxValue = 99999m;
			repositoryItemSpinEdit.Increment = 1m;
			repositoryItemSpinEdit.MaxLength = 5;
			repositoryItemSpinEdit.IsFloatValue = false;
			this.propertyGrid.GetRowByFieldName(nameof(AddNumericalOrderTasks.RenameTaskRecord.FromNumber)).Properties.RowEdit = repositoryItemSpinEdit;
			this.propertyGrid.GetRowByFieldName(nameof(AddNumericalOrderTasks.RenameTaskRecord.WildcardLength)).Properties.Caption = QueryStrings.StringTable.GetString(25964);
			// WildcardLength runs from 1 to 5, so one typed digit (MaxLength 1) covers every
			// allowed value. Its top value equals the digit count of FromNumber's maximum, 99999.
			RepositoryItemSpinEdit repositoryItemSpinEdit2 = new RepositoryItemSpinEdit();
			repositoryItemSpinEdit2.MinValue = 1m;
			repositoryItemSpinEdit2.MaxValue = 5m;
			repositoryItemSpinEdit2.Increment = 1m;
			repositoryItemSpinEdit2.MaxLength = 1;
			repositoryItemSpinEdit2.IsFloatValue = false;
			this.propertyGrid.GetRowByFieldName(nameof(AddNumericalOrderTasks.RenameTaskRecord.WildcardLength)).Properties.RowEdit = repositoryItemSpinEdit2;
			// As in the other step kinds, the raw ActionType row is hidden. The mode combo lists
			// ResourceString16 to ResourceString18 and reports to AddNumericalOrderModeChanged.
			this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.ActionType)).Visible = false;
			BaseRow baseRow2 = this.propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.ActionTypeString));
			baseRow2.Properties.Caption = QueryStrings.StringTable.GetString(25742);
			RepositoryItemComboBox repositoryItemComboBox2 = new RepositoryItemComboBox();
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString16);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString17);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString18);
			repositoryItemComboBox2.TextEditStyle = TextEditStyles.DisableTextEditor;
			// The mode combo's item set differs per step type, but it always holds exactly three items.
			repositoryItemComboBox2.SelectedIndexChanged += new EventHandler(this.AddNumericalOrderModeChanged);
			baseRow2.Properties.RowEdit = repositoryItemComboBox2;
			// Description gets the same 255-character cap as in the other three step kinds.
			RepositoryItemTextEdit repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			repositoryItemTextEdit2.MaxLength = 255;
			this.propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit2;
		}
	}
}
