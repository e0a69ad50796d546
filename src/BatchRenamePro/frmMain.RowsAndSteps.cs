/*
 * Reorders rows in the file grid and builds the ordered list of rename steps shown in the task
 * grid. Row moves swap every column value between neighbouring rows of fileView and then shift the
 * selection, with suppressSelectionEvents set while the selection changes; they are refused when
 * the grid has an active sort. Each Add handler creates a record of its own type with the next
 * per-type TaskID, then appends a Tasks.TaskRecord to orderedTasks that carries the same TaskID,
 * its TaskType and the next TaskOrder, which ties the two records together. Every change to the
 * task list marks the project as changed and calls RefreshRenamePreview.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;

namespace BatchRenamePro
{
    public partial class frmMain : RibbonForm
    {
		/// <summary>
		/// Moves each selected row up one position. A row moves only if it is not row 0 and the row
		/// above it is not selected. This keeps a selected block that already touches the top, or
		/// another selected row, from being broken apart. For example, with rows 2 and 3 selected,
		/// row 2 swaps with row 1 first, which leaves row 2 unselected, so row 3 can then move into
		/// row 2.
		/// </summary>
		private void MoveSelectedRowsUp()
		{
			if (WarnIfSorted())
			{
				return;
			}
			int selectedCount = fileView.SelectedRowsCount;
			int movedCount = 0;
			if (selectedCount == 0)
			{
				return;
			}
			// This array is captured once, before any swaps. The loop still reads the live
			// selection through IsRowSelected, so rows moved earlier in the same pass count as
			// selected at their new positions.
			int[] selectedRows = fileView.GetSelectedRows();
			for (int i = 0; i < selectedCount; i++)
			{
				int rowHandle = selectedRows[i];
				if (rowHandle != 0 && !fileView.IsRowSelected(rowHandle - 1))
				{
					// Both rows are read in full before either is written, so each swap uses the
					// values that were there before the swap began.
					object[] currentValues = new object[fileView.Columns.Count];
					object[] previousValues = new object[fileView.Columns.Count];
					for (int j = 0; j < fileView.Columns.Count; j++)
					{
						currentValues[j] = fileView.GetRowCellValue(rowHandle, fileView.Columns[j]);
					}
					for (int k = 0; k < fileView.Columns.Count; k++)
					{
						previousValues[k] = fileView.GetRowCellValue(rowHandle - 1, fileView.Columns[k]);
					}
					for (int l = 0; l < fileView.Columns.Count; l++)
					{
						fileView.SetRowCellValue(rowHandle, fileView.Columns[l], previousValues[l]);
						fileView.SetRowCellValue(rowHandle - 1, fileView.Columns[l], currentValues[l]);
					}
					movedCount++;
					// The flag stays set only while the selection follows the moved row. Selecting
					// the target row before unselecting the old one matters: later iterations test
					// IsRowSelected on the row above.
					suppressSelectionEvents = true;
					fileView.SelectRow(rowHandle - 1);
					fileView.UnselectRow(rowHandle);
					suppressSelectionEvents = false;
				}
			}
			// The preview is rebuilt once per call, and only when at least one row moved.
			if (movedCount > 0)
			{
				RefreshRenamePreview();
			}
		}

		/// <summary>
		/// This mirrors MoveSelectedRowsUp but walks the selected handles from the last one back to
		/// the first. Lower rows therefore step down first and free the space for the rows above
		/// them. A row stays put when it is the last row or the row below it is selected.
		/// </summary>
		private void MoveSelectedRowsDown()
		{
			if (WarnIfSorted())
			{
				return;
			}
			int selectedCount = fileView.SelectedRowsCount;
			int movedCount = 0;
			if (selectedCount == 0)
			{
				return;
			}
			int[] selectedRows = fileView.GetSelectedRows();
			for (int i = selectedCount - 1; i >= 0; i--)
			{
				int rowHandle = selectedRows[i];
				if (rowHandle != fileView.RowCount - 1 && !fileView.IsRowSelected(rowHandle + 1))
				{
					object[] currentValues = new object[fileView.Columns.Count];
					object[] nextValues = new object[fileView.Columns.Count];
					for (int j = 0; j < fileView.Columns.Count; j++)
					{
						currentValues[j] = fileView.GetRowCellValue(rowHandle, fileView.Columns[j]);
					}
					for (int k = 0; k < fileView.Columns.Count; k++)
					{
						nextValues[k] = fileView.GetRowCellValue(rowHandle + 1, fileView.Columns[k]);
					}
					for (int l = 0; l < fileView.Columns.Count; l++)
					{
						fileView.SetRowCellValue(rowHandle, fileView.Columns[l], nextValues[l]);
						fileView.SetRowCellValue(rowHandle + 1, fileView.Columns[l], currentValues[l]);
					}
					movedCount++;
					suppressSelectionEvents = true;
					fileView.SelectRow(rowHandle + 1);
					fileView.UnselectRow(rowHandle);
					suppressSelectionEvents = false;
				}
			}
			if (movedCount > 0)
			{
				RefreshRenamePreview();
			}
		}

		/// <summary>
		/// Calls MoveSelectedRowsUp repeatedly until the selection fills rows 0 to num-1. It treats
		/// the last entry of GetSelectedRows as the lowest selected row. Example: with rows 4 and 6
		/// selected (num = 2), the passes give 3/5, 2/4, 1/3, 0/2 and then 0/1. At that point the
		/// last handle, 1, is below 2 and the loop ends.
		/// </summary>
		private void MoveSelectionToTop()
		{
			if (WarnIfSorted())
			{
				return;
			}
			int num = fileView.SelectedRowsCount;
			if (num == 0)
			{
				return;
			}
			int num2 = fileView.GetSelectedRows()[num - 1];
			while (num2 >= num)
			{
				MoveSelectedRowsUp();
				num2 = fileView.GetSelectedRows()[num - 1];
			}
		}

		private void MoveSelectionToBottom()
		{
			if (WarnIfSorted())
			{
				return;
			}
			int num = fileView.SelectedRowsCount;
			if (num == 0)
			{
				return;
			}
			// The loop stops once the first selected handle reaches RowCount - num, which means
			// the block fills the bottom rows. For example, with 10 rows and 3 selected, it stops
			// when the first selected row is 7 and the block occupies rows 7 to 9. Each pass calls
			// MoveSelectedRowsDown, which refreshes the preview again.
			for (int num2 = fileView.GetSelectedRows()[0]; num2 < fileView.RowCount - num; num2 = fileView.GetSelectedRows()[0])
			{
				MoveSelectedRowsDown();
			}
		}

		/// <summary>
		/// Returns true, after showing an informational message, when any column sort is active;
		/// every move method returns immediately in that case. Moves work on row handles by
		/// position, so they are only allowed in unsorted order.
		/// </summary>
		private bool WarnIfSorted()
		{
			if (fileView.SortedColumns.Count > 0)
			{
				MessageBox.Show(QueryStrings.StringTable.GetString(25112), Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Scans orderedTasks for the highest TaskOrder. It returns 0 for an empty list, so the
		/// first task added gets order 1.
		/// </summary>
		private int GetMaxTaskOrder()
		{
			int result = 0;
			int num = orderedTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (orderedTasks[i].TaskOrder > result)
				{
					result = orderedTasks[i].TaskOrder;
				}
			}
			return result;
		}

		/// <summary>
		/// Each per-type maximum follows the same scan over its own list and returns 0 when that
		/// list is empty. The caller adds 1, so IDs start at 1 and are unique only within one task
		/// type, not across types.
		/// </summary>
		private int GetMaxAddPrefixTaskId()
		{
			int result = 0;
			int num = addPrefixTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (addPrefixTasks[i].TaskID > result)
				{
					result = addPrefixTasks[i].TaskID;
				}
			}
			return result;
		}

		private int GetMaxRemovePrefixTaskId()
		{
			int result = 0;
			int num = removePrefixTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (removePrefixTasks[i].TaskID > result)
				{
					result = removePrefixTasks[i].TaskID;
				}
			}
			return result;
		}

		private int GetMaxChangeCaseTaskId()
		{
			int result = 0;
			int num = changeCaseTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (changeCaseTasks[i].TaskID > result)
				{
					result = changeCaseTasks[i].TaskID;
				}
			}
			return result;
		}

		private int GetMaxAddSuffixTaskId()
		{
			int result = 0;
			int num = addSuffixTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (addSuffixTasks[i].TaskID > result)
				{
					result = addSuffixTasks[i].TaskID;
				}
			}
			return result;
		}

		private int GetMaxRemoveSuffixTaskId()
		{
			int result = 0;
			int num = removeSuffixTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (removeSuffixTasks[i].TaskID > result)
				{
					result = removeSuffixTasks[i].TaskID;
				}
			}
			return result;
		}

		private int GetMaxReplaceTaskId()
		{
			int result = 0;
			int num = replaceTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (replaceTasks[i].TaskID > result)
				{
					result = replaceTasks[i].TaskID;
				}
			}
			return result;
		}

		private int GetMaxRemoveTaskId()
		{
			int result = 0;
			int num = removeTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (removeTasks[i].TaskID > result)
				{
					result = removeTasks[i].TaskID;
				}
			}
			return result;
		}

		/// <summary>
		/// This scans extensionTasks, the list that OnChangeExtensionItemClick adds to.
		/// </summary>
		private int GetMaxChangeExtensionTaskId()
		{
			int result = 0;
			int num = extensionTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (extensionTasks[i].TaskID > result)
				{
					result = extensionTasks[i].TaskID;
				}
			}
			return result;
		}

		/// <summary>
		/// This scans numberingTasks, the list that OnAddNumericalOrderItemClick adds to.
		/// </summary>
		private int GetMaxAddNumericalOrderTaskId()
		{
			int result = 0;
			int num = numberingTasks.Count;
			for (int i = 0; i < num; i++)
			{
				if (numberingTasks[i].TaskID > result)
				{
					result = numberingTasks[i].TaskID;
				}
			}
			return result;
		}

		/// <summary>
		/// Every Add handler follows this sequence: build the typed record, add it to its own list,
		/// mirror it into orderedTasks, refresh the grid, focus the new row, flag the project, and
		/// rebuild the preview.
		/// </summary>
		private void OnAddPrefixItemClick(object sender, ItemClickEventArgs e)
		{
			AddPrefixTasks.TaskRecord addPrefix_TaskInfo = new AddPrefixTasks.TaskRecord();
			addPrefix_TaskInfo.TaskID = GetMaxAddPrefixTaskId() + 1;
			addPrefix_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25228);
			addPrefix_TaskInfo.TargetType = TargetTypes.FileAndFolder;
			addPrefix_TaskInfo.Prefix = "";
			addPrefix_TaskInfo.Description = "";
			addPrefixTasks.Add(addPrefix_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = addPrefix_TaskInfo.TaskID;
			// TaskOrder is computed across all task types, while TaskID counts only within this
			// type. For example, with three tasks already ordered 1 to 3 and no prefix tasks, the
			// new prefix task gets TaskID 1 and TaskOrder 4.
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.AddPrefix;
			task.TaskName = addPrefix_TaskInfo.TaskName;
			task.TargetType = addPrefix_TaskInfo.TargetType;
			task.Description = addPrefix_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			// The grid must be refreshed before focusing. Otherwise the index Count-1, which is
			// the row just appended, would not yet exist in the view.
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			// Setting this flag records that the project has unsaved changes.
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnRemovePrefixItemClick(object sender, ItemClickEventArgs e)
		{
			RemovePrefixTasks.RenameTask removePrefix_TaskInfo = new RemovePrefixTasks.RenameTask();
			removePrefix_TaskInfo.TaskID = GetMaxRemovePrefixTaskId() + 1;
			removePrefix_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25252);
			removePrefix_TaskInfo.TargetType = TargetTypes.FileAndFolder;
			// A new remove-prefix step starts by removing a length of 1.
			removePrefix_TaskInfo.PrefixLength = 1;
			removePrefix_TaskInfo.Description = "";
			removePrefixTasks.Add(removePrefix_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = removePrefix_TaskInfo.TaskID;
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.RemovePrefix;
			task.TaskName = removePrefix_TaskInfo.TaskName;
			task.TargetType = removePrefix_TaskInfo.TargetType;
			task.Description = removePrefix_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnChangeCaseItemClick(object sender, ItemClickEventArgs e)
		{
			ChangeCaseTasks.RenameTask changeCase_TaskInfo = new ChangeCaseTasks.RenameTask();
			changeCase_TaskInfo.TaskID = GetMaxChangeCaseTaskId() + 1;
			changeCase_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25282);
			changeCase_TaskInfo.TargetType = TargetTypes.FileAndFolder;
			// A new change-case step defaults to the all-uppercase action.
			changeCase_TaskInfo.ActionType = ChangeCase_ActionTypes.ChangeAllUppercase;
			changeCase_TaskInfo.Description = "";
			changeCaseTasks.Add(changeCase_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = changeCase_TaskInfo.TaskID;
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.ChangeCase;
			task.TaskName = changeCase_TaskInfo.TaskName;
			task.TargetType = changeCase_TaskInfo.TargetType;
			task.Description = changeCase_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnAddSuffixItemClick(object sender, ItemClickEventArgs e)
		{
			AddSuffixTasks.TaskRecord addSuffix_TaskInfo = new AddSuffixTasks.TaskRecord();
			addSuffix_TaskInfo.TaskID = GetMaxAddSuffixTaskId() + 1;
			addSuffix_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25308);
			addSuffix_TaskInfo.TargetType = TargetTypes.FileAndFolder;
			addSuffix_TaskInfo.Suffix = "";
			addSuffix_TaskInfo.Description = "";
			addSuffixTasks.Add(addSuffix_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = addSuffix_TaskInfo.TaskID;
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.AddSuffix;
			task.TaskName = addSuffix_TaskInfo.TaskName;
			task.TargetType = addSuffix_TaskInfo.TargetType;
			task.Description = addSuffix_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnRemoveSuffixItemClick(object sender, ItemClickEventArgs e)
		{
			RemoveSuffixTasks.TaskRecord removeSuffix_TaskInfo = new RemoveSuffixTasks.TaskRecord();
			removeSuffix_TaskInfo.TaskID = GetMaxRemoveSuffixTaskId() + 1;
			removeSuffix_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25332);
			removeSuffix_TaskInfo.TargetType = TargetTypes.FileAndFolder;
			// A new remove-suffix step starts by removing a length of 1.
			removeSuffix_TaskInfo.SuffixLength = 1;
			removeSuffix_TaskInfo.Description = "";
			removeSuffixTasks.Add(removeSuffix_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = removeSuffix_TaskInfo.TaskID;
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.RemoveSuffix;
			task.TaskName = removeSuffix_TaskInfo.TaskName;
			task.TargetType = removeSuffix_TaskInfo.TargetType;
			task.Description = removeSuffix_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnReplaceItemClick(object sender, ItemClickEventArgs e)
		{
			BatchRenameTasks2.RenameTask replace_TaskInfo = new BatchRenameTasks2.RenameTask();
			replace_TaskInfo.TaskID = GetMaxReplaceTaskId() + 1;
			replace_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25362);
			replace_TaskInfo.TargetType = TargetTypes.FileAndFolder;
			// A new replace step defaults to all occurrences, case-sensitive matching and empty
			// old and new strings, which the user then sets in the property grid.
			replace_TaskInfo.ActionType = Replace_ActionTypes.AllOccurrences;
			replace_TaskInfo.OldString = "";
			replace_TaskInfo.NewString = "";
			replace_TaskInfo.CaseSensitive = true;
			replace_TaskInfo.Description = "";
			replaceTasks.Add(replace_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = replace_TaskInfo.TaskID;
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.Replace;
			task.TaskName = replace_TaskInfo.TaskName;
			task.TargetType = replace_TaskInfo.TargetType;
			task.Description = replace_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnRemoveItemClick(object sender, ItemClickEventArgs e)
		{
			RemoveTasks.TaskRecord remove_TaskInfo = new RemoveTasks.TaskRecord();
			remove_TaskInfo.TaskID = GetMaxRemoveTaskId() + 1;
			remove_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25380);
			remove_TaskInfo.TargetType = TargetTypes.FileAndFolder;
			// A new remove step defaults to all occurrences with case-sensitive matching and an
			// empty substring.
			remove_TaskInfo.ActionType = Remove_ActionTypes.AllOccurrences;
			remove_TaskInfo.Substring = "";
			remove_TaskInfo.CaseSensitive = true;
			remove_TaskInfo.Description = "";
			removeTasks.Add(remove_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = remove_TaskInfo.TaskID;
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.Remove;
			task.TaskName = remove_TaskInfo.TaskName;
			task.TargetType = remove_TaskInfo.TargetType;
			task.Description = remove_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnChangeExtensionItemClick(object sender, ItemClickEventArgs e)
		{
			BatchRenameTasks.TaskRecord changeExtension_TaskInfo = new BatchRenameTasks.TaskRecord();
			changeExtension_TaskInfo.TaskID = GetMaxChangeExtensionTaskId() + 1;
			changeExtension_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25396);
			// This is the only step created with TargetType.File; every other Add handler here
			// uses FileAndFolder.
			changeExtension_TaskInfo.TargetType = TargetTypes.File;
			changeExtension_TaskInfo.OldExtension = "";
			changeExtension_TaskInfo.NewExtension = "";
			changeExtension_TaskInfo.Description = "";
			extensionTasks.Add(changeExtension_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = changeExtension_TaskInfo.TaskID;
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.ChangeExtension;
			task.TaskName = changeExtension_TaskInfo.TaskName;
			task.TargetType = changeExtension_TaskInfo.TargetType;
			task.Description = changeExtension_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnAddNumericalOrderItemClick(object sender, ItemClickEventArgs e)
		{
			AddNumericalOrderTasks.RenameTaskRecord addNumericalOrder_TaskInfo = new AddNumericalOrderTasks.RenameTaskRecord();
			addNumericalOrder_TaskInfo.TaskID = GetMaxAddNumericalOrderTaskId() + 1;
			addNumericalOrder_TaskInfo.TaskName = QueryStrings.StringTable.GetString(25432);
			addNumericalOrder_TaskInfo.TargetType = TargetTypes.FileAndFolder;
			// A new numbering step defaults to the ReplaceWhole action, a pattern loaded from the
			// string table, numbering from 1, and a wildcard length of 3.
			addNumericalOrder_TaskInfo.ActionType = AddNumericalOrder_ActionTypes.ReplaceWhole;
			addNumericalOrder_TaskInfo.Pattern = QueryStrings.StringTable.GetString(25474);
			addNumericalOrder_TaskInfo.FromNumber = 1;
			addNumericalOrder_TaskInfo.WildcardLength = 3;
			addNumericalOrder_TaskInfo.Description = "";
			numberingTasks.Add(addNumericalOrder_TaskInfo);
			Tasks.TaskRecord task = new Tasks.TaskRecord();
			task.TaskID = addNumericalOrder_TaskInfo.TaskID;
			task.TaskOrder = GetMaxTaskOrder() + 1;
			task.TaskType = TaskTypes.AddNumericalOrder;
			task.TaskName = addNumericalOrder_TaskInfo.TaskName;
			task.TargetType = addNumericalOrder_TaskInfo.TargetType;
			task.Description = addNumericalOrder_TaskInfo.Description;
			task.IsEnabled = true;
			orderedTasks.Add(task);
			taskGrid.RefreshDataSource();
			taskView.FocusedRowHandle = orderedTasks.Count - 1;
			taskGrid.Focus();
			Globals.LicenseState.IsProjectChanged = true;
			RefreshRenamePreview();
		}

		private void OnDeleteTaskClick(object sender, ItemClickEventArgs e)
		{
			// The focused row handle is used directly as an index into orderedTasks, so the task
			// grid rows must be in list order. A negative handle, meaning no data row is focused,
			// skips the delete without asking.
			int focusedRowHandle = taskView.FocusedRowHandle;
			if (focusedRowHandle >= 0 && MessageBox.Show(QueryStrings.StringTable.GetString(25484), Globals.LicenseState.DefaultLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Later tasks move up one order before the removal, which keeps the orders
				// gap-free. For example, orders 1, 2, 3, 4 become 1, 2, 3 when index 1 is deleted.
				// Only the orderedTasks entry is removed here.
				for (int i = focusedRowHandle + 1; i < orderedTasks.Count; i++)
				{
					orderedTasks[i].TaskOrder--;
				}
				orderedTasks.RemoveAt(focusedRowHandle);
				taskGrid.RefreshDataSource();
				// Once the last task is gone, the property grid is cleared.
				if (orderedTasks.Count == 0)
				{
					propertyGrid.SelectedObject = null;
				}
				Globals.LicenseState.IsProjectChanged = true;
				RefreshRenamePreview();
			}
		}
    }
}
