/*
 * Keeps the task list, the property editor and the rename preview in step with each other.
 * Focusing a row in the task grid finds that task in its per-type list by TaskID and loads it into
 * the property grid. Edits made there are written back to the same object, and descriptions are
 * copied into the matching orderedTasks entry. The move commands reorder orderedTasks and renumber
 * TaskOrder. Every change that can alter names ends in RefreshRenamePreview, which rebuilds each
 * item's new name by running the enabled tasks in list order and then lets ValidateRenameItems
 * flag problem items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;


namespace BatchRenamePro
{
    public partial class frmMain : RibbonForm
    {

        
        /// <summary>
        /// Task grid focus handler: loads the focused task into the property grid. A task is stored
        /// twice: as a summary record in orderedTasks, indexed by grid row handle, and as a full
        /// object in one of nine per-type lists. The TaskID links the two.
        /// </summary>
        private void OnTaskFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            int index = e.FocusedRowHandle;
            // A negative handle means no task row is focused, for example when the list is empty.
            // Remove is then disabled and the property grid keeps whatever it showed before.
            if (index < 0)
            {
                removeButton.Enabled = false;
                return;
            }
            else
            {
                removeButton.Enabled = true;
            }
            // The row handle is used directly as an index into orderedTasks, so the list must stay
            // in the grid's row order; the move methods below swap list entries to keep it that
            // way.
            TaskTypes taskType = orderedTasks[index].TaskType;
            int taskId = orderedTasks[index].TaskID;
            // Each case finds the task object in its own list by TaskID, reusing index for the
            // list position. It shows that object in the property grid, then calls the matching
            // Configure method for that task type. Task types not listed leave the grid unchanged.
            switch (taskType)
            {
                case TaskTypes.AddPrefix:
                    index = FindPrefixTaskIndex(taskId);
                    propertyGrid.SelectedObject = addPrefixTasks[index];
                    ConfigureAddPrefixRows();
                    break;
                case TaskTypes.RemovePrefix:
                    index = FindRemovePrefixTaskIndex(taskId);
                    propertyGrid.SelectedObject = removePrefixTasks[index];
                    ConfigureRemovePrefixRows();
                    break;
                case TaskTypes.ChangeCase:
                    index = FindCaseTaskIndex(taskId);
                    propertyGrid.SelectedObject = changeCaseTasks[index];
                    ConfigureChangeCaseRows();
                    break;
                case TaskTypes.AddSuffix:
                    index = FindSuffixTaskIndex(taskId);
                    propertyGrid.SelectedObject = addSuffixTasks[index];
                    ConfigureAddSuffixRows();
                    break;
                case TaskTypes.RemoveSuffix:
                    index = FindRemoveSuffixTaskIndex(taskId);
                    propertyGrid.SelectedObject = removeSuffixTasks[index];
                    ConfigureRemoveSuffixRows();
                    break;
                case TaskTypes.Replace:
                    index = FindReplaceTaskIndex(taskId);
                    propertyGrid.SelectedObject = replaceTasks[index];
                    ConfigureReplaceRows();
                    break;
                case TaskTypes.Remove:
                    index = FindRemoveTaskIndex(taskId);
                    propertyGrid.SelectedObject = removeTasks[index];
                    ConfigureRemoveRows();
                    break;
                case TaskTypes.ChangeExtension:
                    index = FindExtensionTaskIndex(taskId);
                    propertyGrid.SelectedObject = extensionTasks[index];
                    ConfigureChangeExtensionRows();
                    break;
                case TaskTypes.AddNumericalOrder:
                    index = FindNumberingTaskIndex(taskId);
                    propertyGrid.SelectedObject = numberingTasks[index];
                    ConfigureAddNumericalOrderRows();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Linear search for the first add-prefix task with this TaskID, returning its list
        /// position or -1 when none matches. The eight Find methods below follow the same pattern,
        /// each on its own per-type list.
        /// </summary>
        private int FindPrefixTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < addPrefixTasks.Count; i++)
            {
                if (addPrefixTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int FindRemovePrefixTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < removePrefixTasks.Count; i++)
            {
                if (removePrefixTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int FindCaseTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < changeCaseTasks.Count; i++)
            {
                if (changeCaseTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int FindSuffixTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < addSuffixTasks.Count; i++)
            {
                if (addSuffixTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int FindRemoveSuffixTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < removeSuffixTasks.Count; i++)
            {
                if (removeSuffixTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int FindReplaceTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < replaceTasks.Count; i++)
            {
                if (replaceTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int FindRemoveTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < removeTasks.Count; i++)
            {
                if (removeTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int FindExtensionTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < extensionTasks.Count; i++)
            {
                if (extensionTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int FindNumberingTaskIndex(int taskId)
        {
            int result = -1;
            for (int i = 0; i < numberingTasks.Count; i++)
            {
                if (numberingTasks[i].TaskID == taskId)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
        
    
        
        /// <summary>
        /// Property grid edit handler: copies the edited value into the focused task's per-type
        /// object. The task type picks the block, and the row's field name picks the property. Only
        /// one block can run, because taskType holds a single value.
        /// </summary>
        private
        void OnTaskCellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
        {
            int rowHandle = taskView.FocusedRowHandle;
            // Without a focused task row there is no target object, so the edit is dropped.
            if (rowHandle < 0) { return; }
            TaskTypes taskType = orderedTasks[rowHandle].TaskType;

            if (taskType == TaskTypes.AddPrefix)
            {
                // nameof yields only the simple member name, for example "Prefix". The class named
                // in front of it only has to contain that member, and the match is made on field
                // names alone.
                String fieldName = e.Row.Properties.FieldName;
                int index = FindPrefixTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    addPrefixTasks[index].Description = e.Value.ToString();
                    // The description is mirrored into the orderedTasks entry so that row shows
                    // the new text after the task grid's RefreshDataSource.
                    orderedTasks[rowHandle].Description = addPrefixTasks[index].Description;
                }
                if (fieldName == nameof(AddPrefixTasks.TaskRecord.Prefix))
                {
                    addPrefixTasks[index].Prefix = e.Value.ToString();
                    // Only fields that change the resulting names rebuild the preview; a
                    // description edit does not.
                    RefreshRenamePreview();
                }
                // The task grid refresh and the project-changed flag run after any field edit of
                // this task type, including fields that no branch above handles.
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
            if (taskType == TaskTypes.RemovePrefix)
            {
                String fieldName = e.Row.Properties.FieldName;
                int index = FindRemovePrefixTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    removePrefixTasks[index].Description = e.Value.ToString();
                    orderedTasks[rowHandle].Description = removePrefixTasks[index].Description;
                }
                if (fieldName == nameof(RemovePrefixTasks.RenameTask.PrefixLength))
                {
                    // The edited value is turned into text and parsed with int.Parse, so it must
                    // be integer text, for example "3".
                    removePrefixTasks[index].PrefixLength = int.Parse(e.Value.ToString());
                    RefreshRenamePreview();
                }
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
            // For change-case tasks only the description is copied here; no other field of this
            // type is handled in this method.
            if (taskType == TaskTypes.ChangeCase)
            {
                String fieldName = e.Row.Properties.FieldName;
                int index = FindCaseTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    changeCaseTasks[index].Description = e.Value.ToString();
                    orderedTasks[rowHandle].Description = changeCaseTasks[index].Description;
                }
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
            if (taskType == TaskTypes.AddSuffix)
            {
                String fieldName = e.Row.Properties.FieldName;
                int index = FindSuffixTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    addSuffixTasks[index].Description = e.Value.ToString();
                    orderedTasks[rowHandle].Description = addSuffixTasks[index].Description;
                }
                if (fieldName == nameof(AddSuffixTasks.TaskRecord.Suffix))
                {
                    addSuffixTasks[index].Suffix = e.Value.ToString();
                    RefreshRenamePreview();
                }
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
            if (taskType == TaskTypes.RemoveSuffix)
            {
                String fieldName = e.Row.Properties.FieldName;
                int index = FindRemoveSuffixTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    removeSuffixTasks[index].Description = e.Value.ToString();
                    orderedTasks[rowHandle].Description = removeSuffixTasks[index].Description;
                }
                if (fieldName == nameof(RemoveSuffixTasks.TaskRecord.SuffixLength))
                {
                    removeSuffixTasks[index].SuffixLength = int.Parse(e.Value.ToString());
                    RefreshRenamePreview();
                }
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
            if (taskType == TaskTypes.Replace)
            {
                String fieldName = e.Row.Properties.FieldName;
                int index = FindReplaceTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    replaceTasks[index].Description = e.Value.ToString();
                    orderedTasks[rowHandle].Description = replaceTasks[index].Description;
                }
                // Old and new strings are stored separately, and each edit rebuilds the preview.
                if (fieldName == nameof(BatchRenameTasks2.RenameTask.OldString))
                {
                    replaceTasks[index].OldString = e.Value.ToString();
                    RefreshRenamePreview();
                }
                if (fieldName == nameof(BatchRenameTasks2.RenameTask.NewString))
                {
                    replaceTasks[index].NewString = e.Value.ToString();
                    RefreshRenamePreview();
                }
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
            if (taskType == TaskTypes.Remove)
            {
                String fieldName = e.Row.Properties.FieldName;
                int index = FindRemoveTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    removeTasks[index].Description = e.Value.ToString();
                    orderedTasks[rowHandle].Description = removeTasks[index].Description;
                }
                if (fieldName == nameof(RemoveTasks.TaskRecord.Substring))
                {
                    removeTasks[index].Substring = e.Value.ToString();
                    RefreshRenamePreview();
                }
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
            if (taskType == TaskTypes.ChangeExtension)
            {
                String fieldName = e.Row.Properties.FieldName;
                int index = FindExtensionTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    extensionTasks[index].Description = e.Value.ToString();
                    orderedTasks[rowHandle].Description = extensionTasks[index].Description;
                }
                if (fieldName == nameof(BatchRenameTasks.TaskRecord.OldExtension))
                {
                    // Extensions are trimmed before storing, so " .jpg " is kept as ".jpg".
                    extensionTasks[index].OldExtension = e.Value.ToString().Trim();
                    RefreshRenamePreview();
                }
                if (fieldName == nameof(BatchRenameTasks.TaskRecord.NewExtension))
                {
                    extensionTasks[index].NewExtension = e.Value.ToString().Trim();
                    RefreshRenamePreview();
                }
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
            if (taskType == TaskTypes.AddNumericalOrder)
            {
                String fieldName = e.Row.Properties.FieldName;
                int index = FindNumberingTaskIndex(orderedTasks[rowHandle].TaskID);
                if (fieldName == nameof(Tasks.TaskRecord.Description))
                {
                    numberingTasks[index].Description = e.Value.ToString();
                    orderedTasks[rowHandle].Description = numberingTasks[index].Description;
                }
                // Pattern, FromNumber and WildcardLength each rebuild the preview. The two numbers
                // go through int.Parse like the other numeric fields.
                if (fieldName == nameof(AddNumericalOrderTasks.RenameTaskRecord.Pattern))
                {
                    numberingTasks[index].Pattern = e.Value.ToString();
                    RefreshRenamePreview();
                }
                if (fieldName == nameof(AddNumericalOrderTasks.RenameTaskRecord.FromNumber))
                {
                    numberingTasks[index].FromNumber = int.Parse(e.Value.ToString());
                    RefreshRenamePreview();
                }
                if (fieldName == nameof(AddNumericalOrderTasks.RenameTaskRecord.WildcardLength))
                {
                    numberingTasks[index].WildcardLength = int.Parse(e.Value.ToString());
                    RefreshRenamePreview();
                }
                taskGrid.RefreshDataSource();
                Globals.LicenseState.IsProjectChanged = true;
            }
        }

        /// <summary>
        /// The move commands act on whichever grid has focus: the file grid moves its selected
        /// rows, the task grid moves the focused task. Both checks run independently.
        /// </summary>
        private void OnMoveUpItemClick(object sender, ItemClickEventArgs e)
        {
            if (fileGrid.IsFocused) { MoveSelectedRowsUp(); }
            if (taskGrid.IsFocused) { MoveTaskUp(); }
        }

        private void OnMoveDownItemClick(object sender, ItemClickEventArgs e)
        {
            if (fileGrid.IsFocused) { MoveSelectedRowsDown(); }
            if (taskGrid.IsFocused) { MoveTaskDown(); }
        }

        private void OnMoveToTopItemClick(object sender, ItemClickEventArgs e)
        {
            if (fileGrid.IsFocused) { MoveSelectionToTop(); }
            if (taskGrid.IsFocused) { MoveTaskToTop(); }
        }

        private void OnMoveToBottomItemClick(object sender, ItemClickEventArgs e)
        {
            if (fileGrid.IsFocused) { MoveSelectionToBottom(); }
            if (taskGrid.IsFocused) { MoveTaskToBottom(); }
        }

        /// <summary>
        /// Swaps the focused task with the one above it. Handle 0 (already at the top) and negative
        /// handles (no focus) do nothing.
        /// </summary>
        private void MoveTaskUp()
        {
            int rowHandle = taskView.FocusedRowHandle;
            if (rowHandle <= 0) { return; }
            // The TaskOrder values are exchanged before the list entries are swapped. With orders
            // 1, 2, 3, moving row 2 up turns row 2 into 2 and row 1 into 3; after the swap the
            // list reads 1, 2, 3 again, with the moved task now second.
            --orderedTasks[rowHandle].TaskOrder;
            ++orderedTasks[rowHandle - 1].TaskOrder;
            BatchRenamePro.Tasks.TaskRecord task = orderedTasks[rowHandle];
            orderedTasks[rowHandle] = orderedTasks[rowHandle - 1];
            orderedTasks[rowHandle - 1] = task;
            // Focus follows the moved task. The preview is rebuilt because tasks are applied in
            // list order, so their order can change the resulting names.
            taskView.FocusedRowHandle = rowHandle - 1;
            taskGrid.RefreshDataSource();
            Globals.LicenseState.IsProjectChanged = true;
            RefreshRenamePreview();
        }

        private void MoveTaskDown()
        {
            int rowHandle = taskView.FocusedRowHandle;
            // The last row cannot move down; RowCount - 1 is the bottom handle.
            if (rowHandle < 0 || rowHandle == taskView.RowCount - 1) { return; }
            ++orderedTasks[rowHandle].TaskOrder;
            --orderedTasks[rowHandle + 1].TaskOrder;
            BatchRenamePro.Tasks.TaskRecord task = orderedTasks[rowHandle];
            orderedTasks[rowHandle] = orderedTasks[rowHandle + 1];
            orderedTasks[rowHandle + 1] = task;
            taskView.FocusedRowHandle = rowHandle + 1;
            taskGrid.RefreshDataSource();
            Globals.LicenseState.IsProjectChanged = true;
            RefreshRenamePreview();
        }

        /// <summary>
        /// Moves the focused task to the front, with TaskOrder counted from 1.
        /// </summary>
        private void MoveTaskToTop()
        {
            int rowHandle = taskView.FocusedRowHandle;
            if (rowHandle <= 0) { return; }
            orderedTasks[rowHandle].TaskOrder = 1;
            // Every task above the old position shifts down one place. With orders 1, 2, 3, 4,
            // moving row 2 gives it 1, rows 0 and 1 become 2 and 3, and row 3 keeps 4.
            for (int i = 0; i < rowHandle; i++) { ++orderedTasks[i].TaskOrder; }
            BatchRenamePro.Tasks.TaskRecord task = orderedTasks[rowHandle];
            orderedTasks.RemoveAt(rowHandle);
            orderedTasks.Insert(0, task);
            taskView.FocusedRowHandle = 0;
            taskGrid.RefreshDataSource();
            Globals.LicenseState.IsProjectChanged = true;
            RefreshRenamePreview();
        }

        /// <summary>
        /// Moves the focused task to the end. Its TaskOrder becomes the task count, and each later
        /// task moves up by one.
        /// </summary>
        private void MoveTaskToBottom()
        {
            int rowHandle = taskView.FocusedRowHandle;
            if (rowHandle < 0 || rowHandle == taskView.RowCount - 1) { return; }
            orderedTasks[rowHandle].TaskOrder = orderedTasks.Count;
            // With orders 1, 2, 3, 4, moving row 1 to the bottom gives it 4, and rows 2 and 3 drop
            // to 2 and 3.
            for (int i = rowHandle + 1; i < orderedTasks.Count; i++) { --orderedTasks[i].TaskOrder; }
            BatchRenamePro.Tasks.TaskRecord task = orderedTasks[rowHandle];
            orderedTasks.RemoveAt(rowHandle);
            orderedTasks.Add(task);
            taskView.FocusedRowHandle = taskView.RowCount - 1;
            taskGrid.RefreshDataSource();
            Globals.LicenseState.IsProjectChanged = true;
            RefreshRenamePreview();
        }

        /// <summary>
        /// Recomputes every item's new name from scratch and redraws the file grid. Called after
        /// any change that can alter names.
        /// </summary>
        private void RefreshRenamePreview()
        {
            // Any in-place editor still open in the property grid or task grid is closed before
            // names are recomputed.
            propertyGrid.CloseEditor();
            taskView.CloseEditor();
            // With no selected files or no tasks, nothing is reset, and the names from the last
            // run stay as they are.
            if (fileView.SelectedRowsCount == 0) { return; }
            if (orderedTasks.Count == 0) { return; }
            int itemCount = renameItems.Count;
            for (int i = 0; i < itemCount; i++)
            {
                // Each new name starts again from the current name, and the flag that
                // ValidateRenameItems sets on problem items is cleared. Without this reset, task
                // results would pile up over repeated refreshes.
                renameItems[i].ItemNewName = renameItems[i].ItemName;
                renameItems[i].SetChecked(false);
            }
            int changed = 0, applied = 0;
            // Enabled tasks run in orderedTasks order, each through its own Apply method located
            // by TaskID. changed sums the counts those methods return, and applied counts the
            // tasks run.
            for (int i = 0; i < orderedTasks.Count; i++)
            {
                if (orderedTasks[i].IsEnabled)
                {
                    if (orderedTasks[i].TaskType == TaskTypes.AddPrefix) { changed += ApplyPrefix(orderedTasks[i].TaskID); ++applied; }
                    if (orderedTasks[i].TaskType == TaskTypes.AddSuffix) { changed += ApplySuffix(orderedTasks[i].TaskID); ++applied; }
                    if (orderedTasks[i].TaskType == TaskTypes.RemovePrefix) { changed += RemovePrefixLength(orderedTasks[i].TaskID); ++applied; }
                    if (orderedTasks[i].TaskType == TaskTypes.RemoveSuffix) { changed += RemoveSuffixLength(orderedTasks[i].TaskID); ++applied; }
                    if (orderedTasks[i].TaskType == TaskTypes.Replace) { changed += ReplaceText(orderedTasks[i].TaskID); ++applied; }
                    if (orderedTasks[i].TaskType == TaskTypes.Remove) { changed += RemoveText(orderedTasks[i].TaskID); ++applied; }
                    if (orderedTasks[i].TaskType == TaskTypes.ChangeCase) { changed += ChangeLetterCase(orderedTasks[i].TaskID); ++applied; }
                    if (orderedTasks[i].TaskType == TaskTypes.ChangeExtension) { changed += ChangeExtension(orderedTasks[i].TaskID); ++applied; }
                    if (orderedTasks[i].TaskType == TaskTypes.AddNumericalOrder) { changed += ApplyNumericalOrder(orderedTasks[i].TaskID); ++applied; }
                }
            }
            // With no enabled task both counters stay zero, so validation is skipped and only the
            // grid is redrawn. BeginSort/EndSort wrap the refresh so the view sorts once
            // afterwards.
            if (applied + changed == 0) { fileView.BeginSort(); fileGrid.RefreshDataSource(); fileView.EndSort(); return; }
            ValidateRenameItems();
            fileView.BeginSort(); fileGrid.RefreshDataSource(); fileView.EndSort();
        }

        /// <summary>
        /// Flags, through SetChecked(true), selected items whose new name is unusable or clashes
        /// with another row. Rows are walked in view order, which can differ from renameItems
        /// order, so each row handle is mapped to its data-source index first.
        /// </summary>
        private void ValidateRenameItems()
        {
            int rowCount = fileView.RowCount; bool conflict = false;
            for (int row = 0; row < rowCount; row++)
            {
                // conflict is reset for each row, so a clash found on one row does not skip the
                // later-row check for the next.
                conflict = false;
                if (fileView.IsRowSelected(row))
                {
                    int index = fileView.ViewRowHandleToDataSourceIndex(row);
                    String newName = renameItems[index].ItemNewName;
                    // Empty names, names rejected by IsSafeInput, and (for ItemType 0) names with
                    // nothing before the extension are flagged. Each of these skips the duplicate
                    // checks.
                    if (newName.Length == 0) { renameItems[index].SetChecked(true); continue; }
                    if (!Globals.LicenseState.IsSafeInput(newName)) { renameItems[index].SetChecked(true); continue; }
                    // Path.GetFileNameWithoutExtension(".txt") returns "", so a new name of ".txt"
                    // is flagged when ItemType is 0.
                    if (renameItems[index].ItemType == 0 && Path.GetFileNameWithoutExtension(newName) == "") { renameItems[index].SetChecked(true); continue; }
                    // Names and directories are compared in lower case, so "A.txt" and "a.TXT" in
                    // the same folder count as a clash.
                    String lowerName = newName.ToLower();
                    String lowerDirectory = renameItems[index].ItemDirectory.ToLower();
                    // Every earlier row is checked, selected or not, against the new name and
                    // directory of the current row.
                    for (int other = 0; other < row; other++)
                    {
                        if (fileView.GetRowCellValue(other, nameof(BatchRename.Items.RenameItem.ItemNewName)).ToString().ToLower() == lowerName)
                        {
                            if (fileView.GetRowCellValue(other, nameof(BatchRename.Items.RenameItem.ItemDirectory)).ToString().ToLower() == lowerDirectory)
                            {
                                // A predicate object gets the current row's ItemID, and FindIndex
                                // searches the first rowCount entries of renameItems with it. So
                                // the current, later row is flagged, not the earlier one it
                                // clashes with.
                                ItemIdMatcher matcher = new ItemIdMatcher();
                                matcher.TargetItemId = int.Parse(fileView.GetRowCellValue(row, nameof(BatchRename.Items.RenameItem.ItemID)).ToString());
                                int found = renameItems.FindIndex(0, rowCount, matcher.MatchesItemId);
                                // If no item carries that ID, the search stops without flagging
                                // anything and without setting conflict.
                                if (found < 0) { break; }
                                renameItems[found].SetChecked(true);
                                conflict = true;
                                break;
                            }
                        }
                    }
                    // A clash with an earlier row already flags this row, so the later-row pass is
                    // skipped.
                    if (conflict) { continue; }
                    // Later rows are checked only when not selected. A later selected row makes
                    // the same comparison back to this row on its own turn. For example, if
                    // selected rows 0 and 3 both become "a.txt" in one folder, row 3 is flagged
                    // and row 0 is not.
                    for (int other = row + 1; other < rowCount; other++)
                    {
                        if (!fileView.IsRowSelected(other))
                        {
                            if (fileView.GetRowCellValue(other, nameof(BatchRename.Items.RenameItem.ItemNewName)).ToString().ToLower() == lowerName)
                            {
                                if (fileView.GetRowCellValue(other, nameof(BatchRename.Items.RenameItem.ItemDirectory)).ToString().ToLower() == lowerDirectory)
                                {
                                    // As above, the current row's ItemID picks the item to flag.
                                    // The first matching later row ends the search.
                                    ItemIdFilter filter = new ItemIdFilter();
                                    filter.ExpectedItemId = int.Parse(fileView.GetRowCellValue(row, nameof(BatchRename.Items.RenameItem.ItemID)).ToString());
                                    int found = renameItems.FindIndex(0, rowCount, filter.MatchesExpectedItemId);
                                    if (found < 0) { break; }
                                    renameItems[found].SetChecked(true);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
