using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using BatchRename.Resources;

namespace BatchRenamePro
{
	public partial class frmMain : RibbonForm
	{
		private void ConfigureAddPrefixRows()
		{
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.Get(25592);
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			BaseRow baseRow = propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString));
			baseRow.Properties.Caption = QueryStrings.StringTable.Get(25650);
			RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString03);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString04);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString05);
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox.SelectedIndexChanged += AddPrefixTargetChanged;
			baseRow.Properties.RowEdit = repositoryItemComboBox;
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 64;
			propertyGrid.GetRowByFieldName(nameof(AddPrefixTasks.TaskRecord.Prefix)).Properties.RowEdit = repositoryItemTextEdit;
			RepositoryItemTextEdit repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			repositoryItemTextEdit2.MaxLength = 255;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit2;
		}

		private void ConfigureRemovePrefixRows()
		{
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.Get(25592);
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			BaseRow baseRow = propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString));
			baseRow.Properties.Caption = QueryStrings.StringTable.Get(25650);
			RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString03);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString04);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString05);
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox.SelectedIndexChanged += RemovePrefixTargetChanged;
			baseRow.Properties.RowEdit = repositoryItemComboBox;
			propertyGrid.GetRowByFieldName(nameof(RemovePrefixTasks.RenameTask.PrefixLength)).Properties.Caption = QueryStrings.StringTable.Get(25676);
			RepositoryItemSpinEdit repositoryItemSpinEdit = new RepositoryItemSpinEdit();
			repositoryItemSpinEdit.MinValue = decimal.One;
			repositoryItemSpinEdit.MaxValue = new decimal(64);
			repositoryItemSpinEdit.Increment = decimal.One;
			repositoryItemSpinEdit.MaxLength = 2;
			repositoryItemSpinEdit.IsFloatValue = false;
			propertyGrid.GetRowByFieldName(nameof(RemovePrefixTasks.RenameTask.PrefixLength)).Properties.RowEdit = repositoryItemSpinEdit;
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 255;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit;
		}

		private void ConfigureChangeCaseRows()
		{
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.Get(25592);
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			BaseRow baseRow = propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString));
			baseRow.Properties.Caption = QueryStrings.StringTable.Get(25650);
			RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString03);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString04);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString05);
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox.SelectedIndexChanged += ChangeCaseTargetChanged;
			baseRow.Properties.RowEdit = repositoryItemComboBox;
			propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.ActionType)).Visible = false;
			BaseRow baseRow2 = propertyGrid.GetRowByFieldName(nameof(BatchRenameTasks2.RenameTask.ActionTypeString));
			baseRow2.Properties.Caption = QueryStrings.StringTable.Get(25742);
			RepositoryItemComboBox repositoryItemComboBox2 = new RepositoryItemComboBox();
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString06);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString07);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString08);
			repositoryItemComboBox2.Items.Add(UiStrings.ResourceString09);
			repositoryItemComboBox2.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox2.SelectedIndexChanged += ChangeCaseModeChanged;
			baseRow2.Properties.RowEdit = repositoryItemComboBox2;
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 255;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit;
		}

		private void ConfigureAddSuffixRows()
		{
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.Get(25592);
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			BaseRow baseRow = propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString));
			baseRow.Properties.Caption = QueryStrings.StringTable.Get(25650);
			RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString03);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString04);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString05);
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox.SelectedIndexChanged += AddSuffixTargetChanged;
			baseRow.Properties.RowEdit = repositoryItemComboBox;
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 64;
			propertyGrid.GetRowByFieldName(nameof(AddSuffixTasks.TaskRecord.Suffix)).Properties.RowEdit = repositoryItemTextEdit;
			RepositoryItemTextEdit repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			repositoryItemTextEdit2.MaxLength = 255;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit2;
		}

		private void ConfigureRemoveSuffixRows()
		{
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.NewRecord)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskID)).Visible = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.Caption = QueryStrings.StringTable.Get(25592);
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Properties.AllowEdit = false;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TaskName)).Fixed = FixedStyle.Top;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetType)).Visible = false;
			BaseRow baseRow = propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.TargetTypeString));
			baseRow.Properties.Caption = QueryStrings.StringTable.Get(25650);
			RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString03);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString04);
			repositoryItemComboBox.Items.Add(UiStrings.ResourceString05);
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			repositoryItemComboBox.SelectedIndexChanged += RemoveSuffixTargetChanged;
			baseRow.Properties.RowEdit = repositoryItemComboBox;
			propertyGrid.GetRowByFieldName(nameof(RemoveSuffixTasks.TaskRecord.SuffixLength)).Properties.Caption = QueryStrings.StringTable.Get(25768);
			RepositoryItemSpinEdit repositoryItemSpinEdit = new RepositoryItemSpinEdit();
			repositoryItemSpinEdit.MinValue = decimal.One;
			repositoryItemSpinEdit.MaxValue = new decimal(64);
			repositoryItemSpinEdit.Increment = decimal.One;
			repositoryItemSpinEdit.MaxLength = 2;
			repositoryItemSpinEdit.IsFloatValue = false;
			propertyGrid.GetRowByFieldName(nameof(RemoveSuffixTasks.TaskRecord.SuffixLength)).Properties.RowEdit = repositoryItemSpinEdit;
			RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
			repositoryItemTextEdit.MaxLength = 255;
			propertyGrid.GetRowByFieldName(nameof(Tasks.TaskRecord.Description)).Properties.RowEdit = repositoryItemTextEdit;
		}
	}
}
