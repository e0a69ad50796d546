/*
 * Saves the in-memory rename task lists to SQLite and handles the main form's file-menu, grid,
 * help and lifecycle events. Each Save*Tasks method first runs a parameterless call on a fresh
 * record, then copies every list entry into a new record and calls Save, so the stored rows follow
 * the list order. Opening, starting a new project and closing all call PrepareSaveProject first,
 * and a Cancel result stops or cancels the action. Destination and grid edits update renameItems
 * and shared LicenseState fields, validate and refresh the views, and set IsProjectChanged. Four
 * ribbon buttons are enabled with tooltip text when a task row gains focus or file rows are
 * selected, and disabled when data or cells change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data;
using DevExpress.XtraVerticalGrid;
using System.Data.SQLite;
using System.Management;
using DevExpress.Utils;
using Globals;
using BatchRename.Items;

namespace BatchRenamePro
{
	public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region 将数据保存到SQLite数据表中
		/// <summary>
		/// 将列表中的数据保存到SQLite数据表中
		/// </summary>
		private void SavePrefixTasks()
		{
			//清除现有数据
			RemovePrefixTasks.RenameTask clsDefaultTarget = new RemovePrefixTasks.RenameTask();
			// This no-argument call runs before any insert; the existing comment marks it as
			// clearing the stored data. With an empty removePrefixTasks list it is the only
			// effect.
			clsDefaultTarget.RunStatement();
			//保存新数据
			for (int index = 0; index < removePrefixTasks.Count; index++)
			{
				// Each entry is copied field by field into a fresh record marked NewRecord before
				// Save. If Save throws, the exception leaves the loop, and any rows saved before
				// it stay.
				RemovePrefixTasks.RenameTask record = new RemovePrefixTasks.RenameTask()
				{
					NewRecord = true,
					TaskID = removePrefixTasks[index].TaskID,
					TaskName = removePrefixTasks[index].TaskName,
					TargetType = removePrefixTasks[index].TargetType,
					PrefixLength = removePrefixTasks[index].PrefixLength,
					Description = removePrefixTasks[index].Description,
				};

				record.Save();
			}
		}

		/// <summary>
		/// 将列表中的数据保存到SQLite数据表中
		/// </summary>
		private void SaveSuffixTasks()
		{
			//清除现有数据
			RemoveSuffixTasks.TaskRecord clsDefaultTarget = new RemoveSuffixTasks.TaskRecord();
			// The same clear-then-insert order as SavePrefixTasks, with DeleteAll as the clearing
			// call.
			clsDefaultTarget.DeleteAll();
			//保存新数据
			for (int index = 0; index < removeSuffixTasks.Count; index++)
			{
				RemoveSuffixTasks.TaskRecord record = new RemoveSuffixTasks.TaskRecord()
				{
					NewRecord = true,
					TaskID = removeSuffixTasks[index].TaskID,
					TaskName = removeSuffixTasks[index].TaskName,
					TargetType = removeSuffixTasks[index].TargetType,
					SuffixLength = removeSuffixTasks[index].SuffixLength,
					Description = removeSuffixTasks[index].Description,
				};

				record.Save();
			}
		}

		/// <summary>
		/// 将列表中的数据保存到SQLite数据表中
		/// </summary>
		private void SaveReplaceTasks()
		{
			//清除现有数据
			BatchRenameTasks2.RenameTask clsDefaultTarget = new BatchRenameTasks2.RenameTask();
			clsDefaultTarget.ExecuteCommand();
			//保存新数据
			for (int index = 0; index < replaceTasks.Count; index++)
			{
				// OldString, NewString and CaseSensitive are copied unchanged; nothing here checks
				// their values.
				BatchRenameTasks2.RenameTask record = new BatchRenameTasks2.RenameTask()
				{
					NewRecord = true,
					TaskID = replaceTasks[index].TaskID,
					TaskName = replaceTasks[index].TaskName,
					TargetType = replaceTasks[index].TargetType,
					ActionType = replaceTasks[index].ActionType,
					OldString = replaceTasks[index].OldString,
					NewString = replaceTasks[index].NewString,
					CaseSensitive = replaceTasks[index].CaseSensitive,
					Description = replaceTasks[index].Description,
				};

				record.Save();
			}
		}

		/// <summary>
		/// 将列表中的数据保存到SQLite数据表中
		/// </summary>
		private void SaveSubstringTasks()
		{
			//清除现有数据
			RemoveTasks.TaskRecord clsDefaultTarget = new RemoveTasks.TaskRecord();
			// The same clear-then-insert order, with ExecuteSetup as the clearing call.
			clsDefaultTarget.ExecuteSetup();
			//保存新数据
			for (int index = 0; index < removeTasks.Count; index++)
			{
				RemoveTasks.TaskRecord record = new RemoveTasks.TaskRecord()
				{
					NewRecord = true,
					TaskID = removeTasks[index].TaskID,
					TaskName = removeTasks[index].TaskName,
					TargetType = removeTasks[index].TargetType,
					ActionType = removeTasks[index].ActionType,
					Substring = removeTasks[index].Substring,
					CaseSensitive = removeTasks[index].CaseSensitive,
					Description = removeTasks[index].Description,
				};

				record.Save();
			}
		}


		/// <summary>
		/// 将列表中的数据保存到SQLite数据表中
		/// </summary>
		private void SaveActionTasks()
		{
			//清除现有数据
			ChangeCaseTasks.RenameTask clsDefaultTarget = new ChangeCaseTasks.RenameTask();
			// Cleared first so the saved rows mirror changeCaseTasks exactly, including when the list
			// is empty.
			clsDefaultTarget.RunRawCommand();
			//保存新数据
			for (int index = 0; index < changeCaseTasks.Count; index++)
			{
				ChangeCaseTasks.RenameTask record = new ChangeCaseTasks.RenameTask()
				{
					NewRecord = true,
					TaskID = changeCaseTasks[index].TaskID,
					TaskName = changeCaseTasks[index].TaskName,
					TargetType = changeCaseTasks[index].TargetType,
					ActionType = changeCaseTasks[index].ActionType,
					Description = changeCaseTasks[index].Description,
				};

				record.Save();
			}
		}

		/// <summary>
		/// 将列表中的数据保存到SQLite数据表中
		/// </summary>
		private void SaveExtensionTasks()
		{
			//清除现有数据
			BatchRenameTasks.TaskRecord clsDefaultTarget = new BatchRenameTasks.TaskRecord();
			// The same clear-then-insert order, with ExecuteStatement as the clearing call.
			clsDefaultTarget.ExecuteStatement();
			//保存新数据
			for (int index = 0; index < extensionTasks.Count; index++)
			{
				BatchRenameTasks.TaskRecord record = new BatchRenameTasks.TaskRecord()
				{
					NewRecord = true,
					TaskID = extensionTasks[index].TaskID,
					TaskName = extensionTasks[index].TaskName,
					TargetType = extensionTasks[index].TargetType,
					OldExtension = extensionTasks[index].OldExtension,
					NewExtension = extensionTasks[index].NewExtension,
					Description = extensionTasks[index].Description,
				};

				record.Save();
			}
		}

		/// <summary>
		/// 将列表中的数据保存到SQLite数据表中
		/// </summary>
		private void SaveNumberingTasks()
		{
			//清除现有数据
			AddNumericalOrderTasks.RenameTaskRecord clsDefaultTarget = new AddNumericalOrderTasks.RenameTaskRecord();
			clsDefaultTarget.DeleteAll();
			//保存新数据
			for (int index = 0; index < numberingTasks.Count; index++)
			{
				// Pattern, FromNumber and WildcardLength are copied as-is; no range checks are
				// made before saving.
				AddNumericalOrderTasks.RenameTaskRecord record = new AddNumericalOrderTasks.RenameTaskRecord()
				{
					NewRecord = true,
					TaskID = numberingTasks[index].TaskID,
					TaskName = numberingTasks[index].TaskName,
					TargetType = numberingTasks[index].TargetType,
					ActionType = numberingTasks[index].ActionType,
					Pattern = numberingTasks[index].Pattern,
					FromNumber = numberingTasks[index].FromNumber,
					WildcardLength = numberingTasks[index].WildcardLength,
					Description = numberingTasks[index].Description,
				};

				record.Save();
			}
		}
		#endregion

		#region 窗口事件处理器
		#region "文件"菜单事件处理器
		/// <summary>
		/// DoNewProject(false) runs only when PrepareSaveProject does not return Cancel, so the
		/// current project is offered for saving first.
		/// </summary>
		private void RunRenameClick(object sender, ItemClickEventArgs e)
		{
			if (PrepareSaveProject() == DialogResult.Cancel) { return; }
			DoNewProject(false);
		}

		private void OnSaveClick(object sender, ItemClickEventArgs e)
		{
			// With no pending changes there is nothing to write, unless the temporary project
			// still needs a file name.
			if (LicenseState.IsProjectChanged == false && !LicenseState.IsTempProject)
			{
				return;
			}

			// A temporary project reaches this call even with no pending changes.
			DoPrepareSaveAs_Project();
		}

		private void OnOpenProjectClick(object sender, ItemClickEventArgs e)
		{
			//如有需要则保存当前项目
			if (PrepareSaveProject() == DialogResult.Cancel)
			{
				return;
			}

			string filename = "";

			//启动一个对话框来选择项目文件
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Title = "打开项目";
				openFileDialog.DefaultExt = "sqlite";
				// The dialog starts in the last project folder, which is updated below after an
				// open and written to settings in MainFormClosing.
				openFileDialog.InitialDirectory = LicenseState.LatestProjectDirectory;
				openFileDialog.Filter = "批重命名项目文件(*.sqlite)|*.sqlite";

				if (openFileDialog.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}

				// The file name is only set when the dialog returns something other than Cancel.
				filename = openFileDialog.FileName;
			}

			//清除搜索状态
			LicenseState.IsTempProject = false;

			//打开项目
			DoOpenProject(filename);

			//保存当前的项目目录
			LicenseState.LatestProjectDirectory = Path.GetDirectoryName(filename);

			// The preview is rebuilt only when the opened project has at least one rename item.
			if (renameItems.Count > 0)
			{
				RefreshRenamePreview();
			}
		}

		private void MainFormClosing(object sender, FormClosingEventArgs e)
		{
			//保存项目
			if (PrepareSaveProject() == DialogResult.Cancel)
			{
				// Setting Cancel keeps the form open, but the settings writes below still run in
				// that case.
				e.Cancel = true;
			}

			//保存程序目录
			Properties.Settings.Default.LatestFileDirectory = LicenseState.LatestFileDirectory;
			Properties.Settings.Default.LatestFolderDirectory = LicenseState.LatestFolderDirectory;
			Properties.Settings.Default.LatestProjectDirectory = LicenseState.LatestProjectDirectory;

			//保存程序窗口的状态
			Properties.Settings.Default.MainState = WindowState;

			// When maximized or minimized, Location and Size describe that state, so RestoreBounds
			// supplies the normal-state bounds for the next start.
			if (WindowState == FormWindowState.Normal)
			{
				Properties.Settings.Default.MainLocation = Location;
				Properties.Settings.Default.MainSize = Size;
			}
			else
			{
				Properties.Settings.Default.MainLocation = RestoreBounds.Location;
				Properties.Settings.Default.MainSize = RestoreBounds.Size;
			}

			Properties.Settings.Default.Save();
		}

		private void MainFormClosed(object sender, FormClosedEventArgs e)
		{
			//关闭数据库连接
			try
			{
				if (LicenseState.SqliteConnection != null
					&& LicenseState.SqliteConnection.State == ConnectionState.Open)
				{
					using (SQLiteCommand cmd = LicenseState.SqliteConnection.CreateCommand())
					{
						cmd.CommandText = "PRAGMA analysis_limit=40000;";
						cmd.ExecuteNonQuery();
					}
				}

				// Any exception in this block is swallowed, so the workspace layout save below
				// still runs.
				LicenseState.SqliteConnection.Close();
			}
			catch
			{
			}

			//保存布局
			workspaceManager.CaptureWorkspace(LicenseState.WorkspaceName, true);
			// The layout is captured under WorkspaceName before it is written to WorkspaceFile;
			// saving without capturing first would not include the current layout.
			workspaceManager.SaveWorkspace(LicenseState.WorkspaceName, LicenseState.WorkspaceFile, true);

			//删除目标文件
			if (LicenseState.IsTempProject)
			{
				try
				{
					// The temporary project file is removed at exit. A failed delete is ignored
					// and the file stays.
					File.Delete(LicenseState.StartupFilePath);
				}
				catch
				{
				}
			}
		}
		#endregion

		#region "表格视图"事件处理器
		private void onChangedRenamedData(object sender, CellValueChangedEventArgs e)
		{
			// Only edits to the IsEnabled column mark the project as changed; other columns leave
			// IsProjectChanged untouched.
			if (e.Column.FieldName == nameof(Tasks.TaskRecord.IsEnabled))
			{
				LicenseState.IsProjectChanged = true;
			}
		}

		private void OnFocusedColumnChanged(object sender, EventArgs e)
		{
			if (taskView.FocusedColumn.FieldName == nameof(Tasks.TaskRecord.IsEnabled))
			{
				// A handler is attached to the active in-place editor, so toggling IsEnabled acts
				// at once instead of waiting for the cell to lose focus.
				taskView.ActiveEditor.EditValueChanged += new EventHandler(OnEditValueChanged);
			}
		}

		private void OnEditValueChanged(object sender, EventArgs e)
		{
			//重命名项
			taskView.PostEditor();
			// PostEditor above commits the editor value first, so the preview built here sees the
			// new IsEnabled state rather than the old one.
			RefreshRenamePreview();
		}

		private void OnDestinationModeChanged(object sender, EventArgs e)
		{
			RadioGroup rg = sender as RadioGroup;

			// Index 0 means the current directory: every item, files and others alike, gets its
			// own directory back as its destination, and the edit box is disabled.
			if (rg.SelectedIndex == 0)
			{
				//当前目录
				destinationDirectoryEdit.Enabled = false;

				//恢复目标目录
				for (int index = 0; index < renameItems.Count; index++)
				{
					renameItems[index].ItemDestinationDirectory = renameItems[index].ItemDirectory; //只需要简单的复制项目目录
				}
			}
			else
			{
				//目标目录
				destinationDirectoryEdit.Enabled = true;
				// Only files are pointed at OutputFolder; other item types keep their current
				// destination.
				foreach (RenameItem item in renameItems)
				{
					if (item.ItemType == ItemTypes.File)
					{
						item.ItemDestinationDirectory = LicenseState.OutputFolder;
					}
				}
			}

			// Validation runs before RefreshData so the grid shows results for the new
			// destinations.
			ValidateRenameItems();

			fileView.RefreshData();

			//保存状态
			LicenseState.ModifyOriginalFiles = (rg.SelectedIndex == 0 ? true : false);
			// ModifyOriginalFiles is true only for index 0.
			LicenseState.IsProjectChanged = true;
		}

		private void OnBrowseDestinationClick(object sender, ButtonPressedEventArgs e)
		{
			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.Description = "选择目标目录";
				// The browser starts at the edit box's current value; choosing OK writes the
				// picked path back into the edit box.
				folderBrowserDialog.SelectedPath = destinationDirectoryEdit.EditValue.ToString();
				folderBrowserDialog.ShowNewFolderButton = true;

				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					destinationDirectoryEdit.EditValue = folderBrowserDialog.SelectedPath;
				}
			}
		}

		private void OnDestinationDirectoryChanged(object sender, EventArgs e)
		{
			string directory = destinationDirectoryEdit.EditValue.ToString();

			//更新所有文件的目标目录
			for (int index = 0; index < renameItems.Count; index++)
			{
				// The same file-only rule as the destination-mode handler: non-file items keep
				// their destination.
				if (renameItems[index].ItemType == ItemTypes.File)
				{
					renameItems[index].ItemDestinationDirectory = directory;
				}
			}

			ValidateRenameItems();

			fileView.RefreshData();

			//保存状态
			LicenseState.OutputFolder = directory;
			// OutputFolder is stored so that switching to the target-directory mode later reuses
			// this directory.
			LicenseState.IsProjectChanged = true;
		}

		private void OnGridMouseDown(object sender, MouseEventArgs e)
		{
			// Only a right-click on a taskView data cell opens the menu; headers and empty space
			// are ignored. The grid is focused first, and the click point is converted to screen
			// coordinates for the popup.
			if (e.Button == MouseButtons.Right)
			{
				//获取光标所在的单元格
				GridHitInfo hitInfo = taskView.CalcHitInfo(e.Location);

				//判断光标是在数据单元格上单击的
				if (hitInfo.HitTest == GridHitTest.RowCell)
				{
					//将光标移动到表格视图
					taskGrid.Focus();
					//显示弹出菜单
					gridPopupMenu.ShowPopup(taskGrid.PointToScreen(e.Location));
				}
			}
		}
		#endregion
		#endregion

		#region 网站与帮助事件处理器
		private void OpenWebsiteClick(object sender, ItemClickEventArgs e)
		{
			// Opens a web address through the shell's default handler.
			Process.Start("https://www.renamer.example/");
		}

		private void OpenSupportClick(object sender, ItemClickEventArgs e)
		{
			Process.Start("https://www.renamer.example/support");
		}

		private void ShowHelpClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				// The help file is looked up in the parent of the startup folder; for example, a
				// startup path ending in \bin resolves to the folder above it plus
				// \BatchRename.chm. Any failure, such as a missing file, is ignored.
				Help.ShowHelp(this, Directory.GetParent(Application.StartupPath).FullName + @"\BatchRename.chm");
			}
			catch
			{ }
		}
		#endregion

		#region 关于事件处理器
		private void ShowAboutClick(object sender, ItemClickEventArgs e)
		{
			using Form frmModal = new frmAbout();
			// Owner ties the dialog to this window. The using declaration disposes the form when
			// the method returns after ShowDialog closes.
			frmModal.Owner = this;
			frmModal.ShowDialog();
		}
		#endregion

		#region 撤销窗口
		private void ShowUndoClick(object sender, ItemClickEventArgs e)
		{
			using Form frmModal = new frmUndo();
			frmModal.Owner = this;
			// The same modal pattern as the About dialog: owned by this form and disposed on
			// return.
			frmModal.ShowDialog();
		}
		#endregion

		#region 当改变数据表格选中区域时更新DataGrid选中区域
		private void OnRowFocusedUpdateTips(object sender, EventArgs e)
		{
			// A negative handle means no data row is focused, so the buttons keep their current
			// state.
			if (taskView.FocusedRowHandle < 0)
			{
				return;
			}

			//让所有对焦点目标重命名期间可用的按钮或菜单选项都可用
			editButton.Enabled = true;
			duplicateButton.Enabled = true;
			deleteButton.Enabled = true;
			clearButton.Enabled = true;

			//更新相应的SuperTips
			SuperToolTipSetupArgs setupArgs;
			// Each button gets its own SuperToolTipSetupArgs. OnSelectionChanged writes different
			// texts to the same four buttons, so whichever event fires last decides what is shown.
			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "移除选中项";
			setupArgs.Contents.Text = "移除选中对焦点表格视图中的行";
			editButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "复制选中数据";
			setupArgs.Contents.Text = "复制在对焦点表格视图中高亮显示的每个单元格中的数据";
			duplicateButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "粘贴数据";
			setupArgs.Contents.Text = "对在对焦点表格视图中的高亮显示的一个或多个单元格的至少一行上的所有列中进行粘贴";
			deleteButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "导出数据并修改";
			setupArgs.Contents.Text = "导出在所选表格单元格区域中的数据并在Microsoft(R) Excel(R)中打开";
			clearButton.SuperTip.Setup(setupArgs);
		}
		#endregion

		#region 当改变DataGrid选中区域时更新数据表格选中区域
		private void onUpdateRibbonForDockpanelGVCells(object sender, EventArgs e)
		{
			// Any cell change in this grid disables the four buttons through the shared routine.
			DisableActionButtons();
		}
		#endregion

		#region 当改变选中行或单元格时更新Ribbon
		/// <summary>
		/// Disables the four buttons and empties each tooltip's contents while keeping its title,
		/// undoing what OnRowFocusedUpdateTips and OnSelectionChanged enable.
		/// </summary>
		private void DisableActionButtons()
		{
			//当在数据表格中没有选中数据时禁用某些按钮或菜单选项
			editButton.Enabled = false;
			duplicateButton.Enabled = false;
			deleteButton.Enabled = false;
			clearButton.Enabled = false;

			//更新相应的SuperTips
			SuperToolTipSetupArgs setupArgs;
			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "移除选中项";
			setupArgs.Contents.Text = "";
			editButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "复制选中数据";
			setupArgs.Contents.Text = "";
			duplicateButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "粘贴数据";
			setupArgs.Contents.Text = "";
			deleteButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "导出数据并修改";
			setupArgs.Contents.Text = "";
			clearButton.SuperTip.Setup(setupArgs);
		}
		#endregion

		#region 表格数据改变事件
		private void OnGridDataChanged(object sender, EventArgs e)
		{
			// A data change resets the buttons; a later focus or selection event can enable them
			// again.
			DisableActionButtons();
		}

		private void ClearSortingClick(object sender, ItemClickEventArgs e)
		{
			// Removes all fileView sorting, so rows return to data-source order.
			fileView.ClearSorting();
		}
		#endregion

		#region 选中区域改变事件
		/// <summary>
		/// Ribbon上的多个菜单选项需要根据所选数据表格单元格中的数据数量来启用。
		/// 每次选中数据表格上单元格数量改变都会调用事件处理器，
		/// 以避免在独立的方式上重复性编程。
		/// </summary>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			//当在数据表格中没有选中数据时直接返回
			if (fileView.SelectedRowsCount == 0)
			{
				// With zero selected rows nothing is disabled here; the buttons keep whatever
				// state the last handler set.
				return;
			}

			//让所有不对焦点目标重命名期间禁用的按钮或菜单选项都可用
			editButton.Enabled = true;
			duplicateButton.Enabled = true;
			deleteButton.Enabled = true;
			clearButton.Enabled = true;

			//更新相应的SuperTips
			SuperToolTipSetupArgs setupArgs;
			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "移除选中项";
			setupArgs.Contents.Text = "移除在选中数据表格单元格区域中的数据";
			editButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "复制选中数据";
			setupArgs.Contents.Text = "复制在选中数据表格单元格区域中的每个单元格中的数据";
			duplicateButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "粘贴数据";
			setupArgs.Contents.Text = "对在选中数据表格单元格区域中的一个或多个单元格的至少一行上的所有列中进行粘贴";
			deleteButton.SuperTip.Setup(setupArgs);

			setupArgs = new SuperToolTipSetupArgs();
			setupArgs.Title.Text = "导出数据并修改";
			setupArgs.Contents.Text = "导出在所选表格单元格区域中的数据并在Microsoft(R) Excel(R)中打开";
			clearButton.SuperTip.Setup(setupArgs);
		}
		#endregion
	}
}
