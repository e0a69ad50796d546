/*
 * Handles the combo boxes that edit the focused step. Each handler turns the combo's SelectedIndex
 * into an enum value or a flag and writes it into the step's record in its per-kind list, found
 * through the focused row's TaskID. It then calls StepChanged. StepChanged copies a changed target
 * back into orderedTasks at the focused row and refreshes the step grid. For every change it also
 * marks the project changed and rebuilds the rename preview. All of this assumes the grid has a
 * focused row that is a valid index into orderedTasks; a negative handle would throw.
 */
using System;
using DevExpress.XtraEditors;

namespace BatchRenamePro
{
    /// <summary>
    /// The target, mode and case combos that the Configure* methods put in the property grid:
    /// each sets the focused step's value from the chosen index.
    /// </summary>
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Throws if the sender is not a ComboBoxEdit, and gives -1 when no item is chosen.
        /// </summary>
        private static int ChosenIndex(object sender) => ((ComboBoxEdit)sender).SelectedIndex;

        /// <summary>Keeps the step list in step with a changed target, marks the project changed and refreshes the preview.</summary>
        private void StepChanged(TargetTypes? target)
        {
            // Mode and case changes pass null and only set the changed flag and refresh the
            // preview. Only a target change has to reach the step grid's row.
            if (target.HasValue)
            {
                orderedTasks[taskView.FocusedRowHandle].TargetType = target.Value;
                // List<T> raises no change events, so the grid is told to reload and show the new
                // target.
                taskGrid.RefreshDataSource();
            }
            Globals.LicenseState.IsProjectChanged = true;
            RefreshRenamePreview();
        }

        private int FocusedTaskId => orderedTasks[taskView.FocusedRowHandle].TaskID;

        private void AddPrefixTargetChanged(object sender, EventArgs e)
        {
            var step = addPrefixTasks[FindPrefixTaskIndex(FocusedTaskId)];
            // The item position is cast straight to the enum, so the combo's items must be in the
            // enum's value order. For example, index 2 becomes (TargetTypes)2.
            step.TargetType = (TargetTypes)ChosenIndex(sender);
            StepChanged(step.TargetType);
        }

        private void RemovePrefixTargetChanged(object sender, EventArgs e)
        {
            var step = removePrefixTasks[FindRemovePrefixTaskIndex(FocusedTaskId)];
            step.TargetType = (TargetTypes)ChosenIndex(sender);
            StepChanged(step.TargetType);
        }

        private void ChangeCaseTargetChanged(object sender, EventArgs e)
        {
            var step = changeCaseTasks[FindCaseTaskIndex(FocusedTaskId)];
            step.TargetType = (TargetTypes)ChosenIndex(sender);
            StepChanged(step.TargetType);
        }

        private void ChangeCaseModeChanged(object sender, EventArgs e)
        {
            changeCaseTasks[FindCaseTaskIndex(FocusedTaskId)].ActionType = (ChangeCase_ActionTypes)ChosenIndex(sender);
            StepChanged(null);
        }

        private void AddSuffixTargetChanged(object sender, EventArgs e)
        {
            var step = addSuffixTasks[FindSuffixTaskIndex(FocusedTaskId)];
            step.TargetType = (TargetTypes)ChosenIndex(sender);
            StepChanged(step.TargetType);
        }

        private void RemoveSuffixTargetChanged(object sender, EventArgs e)
        {
            var step = removeSuffixTasks[FindRemoveSuffixTaskIndex(FocusedTaskId)];
            step.TargetType = (TargetTypes)ChosenIndex(sender);
            StepChanged(step.TargetType);
        }

        private void ReplaceTargetChanged(object sender, EventArgs e)
        {
            var step = replaceTasks[FindReplaceTaskIndex(FocusedTaskId)];
            step.TargetType = (TargetTypes)ChosenIndex(sender);
            StepChanged(step.TargetType);
        }

        private void ReplaceModeChanged(object sender, EventArgs e)
        {
            replaceTasks[FindReplaceTaskIndex(FocusedTaskId)].ActionType = (Replace_ActionTypes)ChosenIndex(sender);
            StepChanged(null);
        }

        private void ReplaceCaseSensitiveChanged(object sender, EventArgs e)
        {
            // Index 0 means case-sensitive. Index 1, or -1 when nothing is chosen, gives false.
            replaceTasks[FindReplaceTaskIndex(FocusedTaskId)].CaseSensitive = ChosenIndex(sender) == 0;
            StepChanged(null);
        }

        private void RemoveTargetChanged(object sender, EventArgs e)
        {
            var step = removeTasks[FindRemoveTaskIndex(FocusedTaskId)];
            step.TargetType = (TargetTypes)ChosenIndex(sender);
            StepChanged(step.TargetType);
        }

        private void RemoveModeChanged(object sender, EventArgs e)
        {
            removeTasks[FindRemoveTaskIndex(FocusedTaskId)].ActionType = (Remove_ActionTypes)ChosenIndex(sender);
            StepChanged(null);
        }

        private void RemoveCaseSensitiveChanged(object sender, EventArgs e)
        {
            // Same rule as for Replace: only index 0 turns case sensitivity on.
            removeTasks[FindRemoveTaskIndex(FocusedTaskId)].CaseSensitive = ChosenIndex(sender) == 0;
            StepChanged(null);
        }

        private void AddNumericalOrderTargetChanged(object sender, EventArgs e)
        {
            var step = numberingTasks[FindNumberingTaskIndex(FocusedTaskId)];
            step.TargetType = (TargetTypes)ChosenIndex(sender);
            StepChanged(step.TargetType);
        }

        private void AddNumericalOrderModeChanged(object sender, EventArgs e)
        {
            numberingTasks[FindNumberingTaskIndex(FocusedTaskId)].ActionType = (AddNumericalOrder_ActionTypes)ChosenIndex(sender);
            StepChanged(null);
        }
    }
}
