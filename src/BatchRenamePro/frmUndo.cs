/*
 * Shows the stored history of rename runs and the path changes recorded in each, and lets the user
 * delete one run or all of them, or open a second form as a modal dialog from the undo button. Two
 * lists are bound once as grid data sources in the Load handler. Every later change edits those
 * lists in place and then calls RefreshDataSource. Picking a run in the left grid fires
 * FocusedRowChanged, which refills the right grid through LoadRecords. Grid row handles are used
 * directly as list indices, which holds because sorting, grouping and filtering are switched off
 * on the runs view.
 */
namespace BatchRenamePro
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Data;
    using Globals;
    using QueryStrings;
    using Records;

    public class frmUndo : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Backing list of the runs grid. It is never reassigned after binding, so the grid keeps
        /// seeing the same instance.
        /// </summary>
        private List<ExecutionRecord> executions;
        /// <summary>
        /// Backing list of the records grid. It holds only the rows of the currently focused run.
        /// </summary>
        private List<RenameRecord> records;
        private IContainer components;
        private Button btnClose;
        private Button btnUndo;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraGrid.GridControl gridExecutions;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewExecutions;
        private DevExpress.XtraGrid.Columns.GridColumn colExecutionID;
        private DevExpress.XtraGrid.Columns.GridColumn colExecutionDateTime;
        private DevExpress.XtraGrid.GridControl gridRecords;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRecords;
        private DevExpress.XtraGrid.Columns.GridColumn colRecordID;
        private DevExpress.XtraGrid.Columns.GridColumn colOldPath;
        private DevExpress.XtraGrid.Columns.GridColumn colNewPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemExecutions;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemRecords;
        private DevExpress.XtraLayout.SplitterItem splitterItem;
        private Button btnDelete;
        private Button btnDeleteAll;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;

        public frmUndo()
        {
            // Both lists exist before InitializeComponent, but they are attached to the grids only
            // when the form loads.
            this.executions = new List<ExecutionRecord>();
            this.records = new List<RenameRecord>();
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void frmUndo_Load(object sender, EventArgs e)
        {
            this.gridExecutions.DataSource = this.executions;
            this.gridRecords.DataSource = this.records;
            this.LoadExecutions();
            this.gridExecutions.RefreshDataSource();
            // The delete buttons are usable only when at least one run exists. The records pane is
            // filled by the focus-change handler, not here.
            if (this.gridViewExecutions.RowCount > 0)
            {
                this.gridViewExecutions.FocusedRowHandle = 0;
                this.btnDelete.Enabled = true;
                this.btnDeleteAll.Enabled = true;
            }
            else
            {
                this.btnDelete.Enabled = false;
                this.btnDeleteAll.Enabled = false;
            }
        }

        private void LoadExecutions()
        {
            // One cursor object walks the result set. Each row is copied into a new instance,
            // because adding the cursor itself would add one object whose values keep changing.
            ExecutionRecord reader = new ExecutionRecord();
            reader.OpenReader();
            while (reader.LoadNextRecord())
            {
                ExecutionRecord execution = new ExecutionRecord();
                execution.ExecutionID = reader.ExecutionID;
                execution.ExecutionDateTime = reader.ExecutionDateTime;
                this.executions.Add(execution);
            }
            // Rows keep the order the reader returns them in; nothing here sorts them.
            reader.CloseIfOpen();
        }

        private void LoadRecords(int executionId)
        {
            // Clearing first makes a switch between runs replace the pane's rows instead of
            // appending to them.
            this.records.Clear();
            RenameRecord reader = new RenameRecord();
            reader.LoadByExecution(executionId);
            while (reader.GetNextRecord())
            {
                RenameRecord record = new RenameRecord();
                record.RecordID = reader.RecordID;
                record.ItemType = reader.ItemType;
                record.OldPath = reader.OldPath;
                record.NewPath = reader.NewPath;
                this.records.Add(record);
            }
            reader.CloseReader();
            this.gridRecords.RefreshDataSource();
            // Undo is offered only when the run has records. For example, a run with zero records
            // leaves the button disabled.
            if (this.records.Count > 0)
            {
                this.btnUndo.Enabled = true;
                this.gridViewRecords.BestFitColumns();
            }
            else
            {
                this.btnUndo.Enabled = false;
            }
        }

        private void gridViewExecutions_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            int focusedRowHandle = e.FocusedRowHandle;
            // Negative handles (no focused data row) and handles beyond the list are ignored, so
            // the pane keeps its previous rows.
            if (focusedRowHandle < 0 || focusedRowHandle >= this.executions.Count)
            {
                return;
            }
            int executionID = this.executions[focusedRowHandle].ExecutionID;
            this.LoadRecords(executionID);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int focusedRowHandle = this.gridViewExecutions.FocusedRowHandle;
            // With no focused run, the user is warned and focus goes back to the runs grid.
            if (focusedRowHandle < 0)
            {
                MessageBox.Show(StringTable.GetString(0x522C), LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.gridExecutions.Focus();
            }
            else if (MessageBox.Show(StringTable.GetString(0x5268), LicenseState.DefaultLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Removal from the store comes first. The records pane is then emptied because its
                // rows belonged to the deleted run. Removing the list entry may move focus to
                // another run, which reloads records through the focus handler.
                int executionID = this.executions[focusedRowHandle].ExecutionID;
                ExecutionRecord execution = new ExecutionRecord();
                execution.DeleteExecution(executionID);
                this.records.Clear();
                this.gridRecords.RefreshDataSource();
                this.btnUndo.Enabled = false;
                this.executions.RemoveAt(focusedRowHandle);
                this.gridExecutions.RefreshDataSource();
                // Once the last run is gone, every action button is disabled.
                if (this.gridViewExecutions.RowCount == 0)
                {
                    this.btnDelete.Enabled = false;
                    this.btnDeleteAll.Enabled = false;
                    this.btnUndo.Enabled = false;
                    this.records.Clear();
                    this.gridRecords.RefreshDataSource();
                }
            }
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // After confirmation the store is emptied first, then both lists, then all action
            // buttons are disabled.
            if (MessageBox.Show(StringTable.GetString(0x52D2), LicenseState.DefaultLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ExecutionRecord execution = new ExecutionRecord();
                execution.DeleteAllExecutions();
                this.executions.Clear();
                this.gridExecutions.RefreshDataSource();
                this.records.Clear();
                this.gridRecords.RefreshDataSource();
                this.btnDelete.Enabled = false;
                this.btnDeleteAll.Enabled = false;
                this.btnUndo.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the live records view itself, so a caller sees its current rows and focus.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView DoGetGridViewRecord()
        {
            return this.gridViewRecords;
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            using Form startForm = new frmStart();
            startForm.Owner = this;
            startForm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the runs grid and the records grid sit side by side with a splitter
        /// between them. The ID columns are hidden, and the item type column binds to
        /// ItemTypeString. The undo button starts disabled, and the Load handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUndo));
            this.btnClose = new Button();
            this.btnUndo = new Button();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.gridExecutions = new DevExpress.XtraGrid.GridControl();
            this.gridViewExecutions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colExecutionID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExecutionDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridRecords = new DevExpress.XtraGrid.GridControl();
            this.gridViewRecords = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRecordID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOldPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemExecutions = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemRecords = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.btnDelete = new Button();
            this.btnDeleteAll = new Button();
            ((ISupportInitialize) this.layoutControl).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize) this.gridExecutions).BeginInit();
            ((ISupportInitialize) this.gridViewExecutions).BeginInit();
            ((ISupportInitialize) this.gridRecords).BeginInit();
            ((ISupportInitialize) this.gridViewRecords).BeginInit();
            ((ISupportInitialize) this.layoutRoot).BeginInit();
            ((ISupportInitialize) this.layoutItemExecutions).BeginInit();
            ((ISupportInitialize) this.layoutItemRecords).BeginInit();
            ((ISupportInitialize) this.splitterItem).BeginInit();
            base.SuspendLayout();
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new Point(0x39b, 0x1ec);
            this.btnClose.Name = StringTable.GetString(0x51B4);
            this.btnClose.Size = new Size(0x4b, 0x17);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = StringTable.GetString(0x51C8);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnUndo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnUndo.Enabled = false;
            this.btnUndo.Location = new Point(0x34a, 0x1ec);
            this.btnUndo.Name = StringTable.GetString(0x532A);
            this.btnUndo.Size = new Size(0x4b, 0x17);
            this.btnUndo.TabIndex = 5;
            this.btnUndo.Text = StringTable.GetString(0x533C);
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Click += new EventHandler(this.btnUndo_Click);
            this.layoutControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.layoutControl.Controls.Add(this.gridExecutions);
            this.layoutControl.Controls.Add(this.gridRecords);
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = StringTable.GetString(0x5348);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(0x461, 0x198, 650, 400);
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new Size(0x3f0, 0x1eb);
            this.layoutControl.TabIndex = 0x10;
            this.layoutControl.Text = StringTable.GetString(0x5348);
            this.gridExecutions.Location = new Point(10, 10);
            this.gridExecutions.MainView = this.gridViewExecutions;
            this.gridExecutions.Name = StringTable.GetString(0x5368);
            this.gridExecutions.Size = new Size(0xcc, 0x1d7);
            this.gridExecutions.TabIndex = 1;
            DevExpress.XtraGrid.Views.Base.BaseView[] viewsArray1 = new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewExecutions };
            this.gridExecutions.ViewCollection.AddRange(viewsArray1);
            this.gridViewExecutions.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewExecutions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colExecutionID, this.colExecutionDateTime });
            this.gridViewExecutions.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridViewExecutions.GridControl = this.gridExecutions;
            this.gridViewExecutions.Name = StringTable.GetString(0x5386);
            this.gridViewExecutions.OptionsCustomization.AllowFilter = false;
            this.gridViewExecutions.OptionsCustomization.AllowGroup = false;
            this.gridViewExecutions.OptionsCustomization.AllowSort = false;
            this.gridViewExecutions.OptionsView.ShowGroupPanel = false;
            this.gridViewExecutions.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewExecutions_FocusedRowChanged);
            this.colExecutionID.Caption = StringTable.GetString(0x53AC);
            this.colExecutionID.FieldName = nameof(ExecutionRecord.ExecutionID);
            this.colExecutionID.Name = StringTable.GetString(0x53C8);
            this.colExecutionID.OptionsColumn.AllowEdit = false;
            this.colExecutionID.Width = 0x18;
            this.colExecutionDateTime.Caption = StringTable.GetString(0x53E8);
            this.colExecutionDateTime.DisplayFormat.FormatString = StringTable.GetString(0x53FE);
            this.colExecutionDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colExecutionDateTime.FieldName = nameof(ExecutionRecord.ExecutionDateTime);
            this.colExecutionDateTime.Name = StringTable.GetString(0x5404);
            this.colExecutionDateTime.OptionsColumn.AllowEdit = false;
            this.colExecutionDateTime.Visible = true;
            this.colExecutionDateTime.VisibleIndex = 0;
            this.colExecutionDateTime.Width = 0x62;
            this.gridRecords.Location = new Point(0xdb, 10);
            this.gridRecords.MainView = this.gridViewRecords;
            this.gridRecords.Name = StringTable.GetString(0x5430);
            this.gridRecords.Size = new Size(0x30b, 0x1d7);
            this.gridRecords.TabIndex = 2;
            DevExpress.XtraGrid.Views.Base.BaseView[] viewsArray2 = new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewRecords };
            this.gridRecords.ViewCollection.AddRange(viewsArray2);
            this.gridViewRecords.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewRecords.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colRecordID, this.colOldPath, this.colItemType, this.colNewPath });
            this.gridViewRecords.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridViewRecords.GridControl = this.gridRecords;
            this.gridViewRecords.Name = StringTable.GetString(0x5448);
            this.gridViewRecords.OptionsBehavior.Editable = false;
            this.gridViewRecords.OptionsCustomization.AllowFilter = false;
            this.gridViewRecords.OptionsCustomization.AllowGroup = false;
            this.gridViewRecords.OptionsCustomization.AllowSort = false;
            this.gridViewRecords.OptionsFind.AllowFindPanel = false;
            this.gridViewRecords.OptionsMenu.EnableColumnMenu = false;
            this.gridViewRecords.OptionsMenu.EnableFooterMenu = false;
            this.gridViewRecords.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewRecords.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRecords.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewRecords.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewRecords.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewRecords.OptionsMenu.ShowSplitItem = false;
            this.gridViewRecords.OptionsSelection.CheckBoxSelectorColumnWidth = 30;
            this.gridViewRecords.OptionsView.ShowGroupPanel = false;
            this.colRecordID.Caption = StringTable.GetString(0x5468);
            this.colRecordID.FieldName = nameof(RenameRecord.RecordID);
            this.colRecordID.Name = StringTable.GetString(0x547E);
            this.colRecordID.OptionsColumn.AllowEdit = false;
            this.colRecordID.OptionsColumn.AllowShowHide = false;
            this.colOldPath.Caption = StringTable.GetString(0x5498);
            this.colOldPath.FieldName = nameof(RenameRecord.OldPath);
            this.colOldPath.Name = StringTable.GetString(0x54AC);
            this.colOldPath.Visible = true;
            this.colOldPath.VisibleIndex = 0;
            this.colOldPath.Width = 0x13c;
            this.colItemType.Caption = StringTable.GetString(0x54C4);
            this.colItemType.FieldName = nameof(RenameRecord.ItemTypeString);
            this.colItemType.Name = StringTable.GetString(0x54F0);
            this.colItemType.Visible = true;
            this.colItemType.VisibleIndex = 1;
            this.colItemType.Width = 60;
            this.colNewPath.Caption = StringTable.GetString(0x550A);
            this.colNewPath.FieldName = nameof(RenameRecord.NewPath);
            this.colNewPath.Name = StringTable.GetString(0x551E);
            this.colNewPath.Visible = true;
            this.colNewPath.VisibleIndex = 2;
            this.colNewPath.Width = 0x181;
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutItemExecutions, this.layoutItemRecords, this.splitterItem });
            this.layoutRoot.Name = StringTable.GetString(0x5536);
            this.layoutRoot.Size = new Size(0x3f0, 0x1eb);
            this.layoutRoot.TextVisible = false;
            this.layoutItemExecutions.Control = this.gridExecutions;
            this.layoutItemExecutions.Location = new Point(0, 0);
            this.layoutItemExecutions.Name = StringTable.GetString(0x5542);
            this.layoutItemExecutions.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemExecutions.Size = new Size(0xcc, 0x1d7);
            this.layoutItemExecutions.TextSize = new Size(0, 0);
            this.layoutItemExecutions.TextVisible = false;
            this.layoutItemRecords.Control = this.gridRecords;
            this.layoutItemRecords.Location = new Point(0xd1, 0);
            this.layoutItemRecords.Name = StringTable.GetString(0x556A);
            this.layoutItemRecords.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemRecords.Size = new Size(0x30b, 0x1d7);
            this.layoutItemRecords.TextSize = new Size(0, 0);
            this.layoutItemRecords.TextVisible = false;
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.Location = new Point(0xcc, 0);
            this.splitterItem.Name = StringTable.GetString(0x5592);
            this.splitterItem.Size = new Size(5, 0x1d7);
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.Location = new Point(12, 0x1ec);
            this.btnDelete.Name = StringTable.GetString(0x55B0);
            this.btnDelete.Size = new Size(0x4b, 0x17);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = StringTable.GetString(0x55C6);
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnDeleteAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDeleteAll.Location = new Point(0x5d, 0x1ec);
            this.btnDeleteAll.Name = StringTable.GetString(0x55D6);
            this.btnDeleteAll.Size = new Size(0x4b, 0x17);
            this.btnDeleteAll.TabIndex = 4;
            this.btnDeleteAll.Text = StringTable.GetString(0x55EA);
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new EventHandler(this.btnDeleteAll_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(0x3f0, 0x20f);
            base.Controls.Add(this.btnDeleteAll);
            base.Controls.Add(this.btnDelete);
            base.Controls.Add(this.layoutControl);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnUndo);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "BatchRenamePro_UndoForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringTable.GetString(0x533C);
            base.Load += new EventHandler(this.frmUndo_Load);
            ((ISupportInitialize) this.layoutControl).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize) this.gridExecutions).EndInit();
            ((ISupportInitialize) this.gridViewExecutions).EndInit();
            ((ISupportInitialize) this.gridRecords).EndInit();
            ((ISupportInitialize) this.gridViewRecords).EndInit();
            ((ISupportInitialize) this.layoutRoot).EndInit();
            ((ISupportInitialize) this.layoutItemExecutions).EndInit();
            ((ISupportInitialize) this.layoutItemRecords).EndInit();
            ((ISupportInitialize) this.splitterItem).EndInit();
            base.ResumeLayout(false);
        }
    }
}
