/*
 * Builds the preview of new names for a batch rename and handles the grid events around it on the
 * main ribbon form. Each transform method looks up its task by id and reads that task's settings.
 * It then walks the file grid's selected rows, maps each row handle to an index into renameItems,
 * keeps only items whose type fits the task's TargetType and rewrites ItemNewName, usually on the
 * name without its extension, with the extension added back afterwards. The selection handlers
 * keep the rename button, the status caption and unselected names in step, and the select-all,
 * clear and invert handlers act on whichever grid has focus. ValidateAndStartRename checks the
 * shared task list, item list and Globals.LicenseState settings before opening the start dialog.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
#endregion

namespace BatchRenamePro
{
    public partial class frmMain : RibbonForm
    {
        /// <summary>
        /// Prepends the prefix task's text to the whole new name of each selected item the task
        /// targets, with taskId resolved through FindPrefixTaskIndex. Returns -1 and changes nothing
        /// when the prefix is empty; otherwise returns 0.
        /// </summary>
        private int ApplyPrefix(int taskId)
        {
            // The returned index goes straight into addPrefixTasks without a range check, so
            // taskId must match a stored prefix task.
            int num1 = this.FindPrefixTaskIndex(taskId);
            string prefix = this.addPrefixTasks[num1].Prefix;
            TargetTypes targetType = this.addPrefixTasks[num1].TargetType;
            if (prefix.Length == 0)
            {
                return -1;
            }
            // The loop is bounded by SelectedRowsCount and reads from the array that
            // GetSelectedRows returns, so both must describe the same selection.
            int selectedRowsCount = this.fileView.SelectedRowsCount;
            int[] selectedRows    = this.fileView.GetSelectedRows();
            // In a checked block, integer overflow throws OverflowException instead of wrapping;
            // here the only arithmetic is the loop counter.
            checked
            {
                for (int index = 0; index < selectedRowsCount; ++index)
                {
                    // GetSelectedRows returns view row handles, which need not match positions in
                    // renameItems once the grid is sorted or filtered. The translation gives the
                    // item's own index.
                    int num2 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index]);
                    // A file passes only for TargetType File or FileAndFolder, and a folder only
                    // for Folder or FileAndFolder. The prefix goes on the whole name, so "a.txt"
                    // with prefix "x_" becomes "x_a.txt".
                    if ((this.renameItems[num2].ItemType == ItemTypes.File && (targetType == TargetTypes.File || targetType == TargetTypes.FileAndFolder)) || (this.renameItems[num2].ItemType == ItemTypes.Folder && (targetType == TargetTypes.Folder || targetType == TargetTypes.FileAndFolder)))
                    this.renameItems[num2].ItemNewName = prefix + this.renameItems[num2].ItemNewName;
                }
                return 0;
            }
        }

        /// <summary>
        /// Resolves the task through FindSuffixTaskIndex and returns -1, changing nothing, when the
        /// suffix is empty. Otherwise it appends the suffix to each selected item of the targeted
        /// type and returns 0.
        /// </summary>
        private int ApplySuffix(int taskId)
        {
            int num1 = this.FindSuffixTaskIndex(taskId);
            string suffix = this.addSuffixTasks[num1].Suffix;
            TargetTypes targetType = this.addSuffixTasks[num1].TargetType;
            if (suffix.Length == 0)
            {
                return -1;
            }
            int selectedRowsCount = this.fileView.SelectedRowsCount;
            int[] selectedRows    = this.fileView.GetSelectedRows();
            checked
            {
                for (int index = 0; index < selectedRowsCount; ++index)
                {
                    int num2 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index]);
                    if ((this.renameItems[num2].ItemType == ItemTypes.File && (targetType == TargetTypes.File || targetType == TargetTypes.FileAndFolder)) || (this.renameItems[num2].ItemType == ItemTypes.Folder && (targetType == TargetTypes.Folder || targetType == TargetTypes.FileAndFolder)))
                    {
                        // For files the suffix goes before the extension: "report.txt" with "_v2"
                        // splits into "report" and ".txt" and becomes "report_v2.txt". Folder
                        // names are not split, so a folder "data.old" becomes "data.old_v2".
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            this.renameItems[num2].ItemNewName = Path.GetFileNameWithoutExtension(this.renameItems[num2].ItemNewName) + suffix + Path.GetExtension(this.renameItems[num2].ItemNewName);
                        else
                            this.renameItems[num2].ItemNewName += suffix;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Cuts the first PrefixLength characters from each targeted selected name. For files it
        /// works on the name without extension, and for folders on the whole name. A length of zero
        /// returns -1 and changes nothing; otherwise it returns 0.
        /// </summary>
        private int RemovePrefixLength(int taskId)
        {
            int num1 = this.FindRemovePrefixTaskIndex(taskId);
            int prefixLength = this.removePrefixTasks[num1].PrefixLength;
            TargetTypes targetType = this.removePrefixTasks[num1].TargetType;
            if (prefixLength == 0)
            {
                return -1;
            }
            int selectedRowsCount = this.fileView.SelectedRowsCount;
            int[] selectedRows    = this.fileView.GetSelectedRows();
            checked
            {
                for (int index = 0; index < selectedRowsCount; ++index)
                {
                    int num2 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index]);
                    if ((this.renameItems[num2].ItemType == ItemTypes.File && (targetType == TargetTypes.File || targetType == TargetTypes.FileAndFolder)) || (this.renameItems[num2].ItemType == ItemTypes.Folder && (targetType == TargetTypes.Folder || targetType == TargetTypes.FileAndFolder)))
                    {
                        string str;
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            str = Path.GetFileNameWithoutExtension(this.renameItems[num2].ItemNewName);
                        else
                            str = this.renameItems[num2].ItemNewName;
                        // A name no longer than the count is emptied. With base "IMG_001", count 4
                        // gives "001", and count 7 or more gives "". The file "IMG_001.jpg" with
                        // count 10 then becomes ".jpg". A negative count reaches Remove, which
                        // throws for it.
                        string s = str.Length <= prefixLength ? "" : str.Remove(0, prefixLength);
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            this.renameItems[num2].ItemNewName = s + Path.GetExtension(this.renameItems[num2].ItemNewName);
                        else
                            this.renameItems[num2].ItemNewName = s;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Mirrors RemovePrefixLength but trims SuffixLength characters from the end of the name
        /// without extension (files) or of the whole name (folders). It returns -1 for a zero
        /// length and 0 otherwise.
        /// </summary>
        private int RemoveSuffixLength(int taskId)
        {
            int num1 = this.FindRemoveSuffixTaskIndex(taskId);
            int suffixLength = this.removeSuffixTasks[num1].SuffixLength;
            TargetTypes targetType = this.removeSuffixTasks[num1].TargetType;
            if (suffixLength == 0)
            {
                return -1;
            }
            int selectedRowsCount = this.fileView.SelectedRowsCount;
            int[] selectedRows    = this.fileView.GetSelectedRows();
            checked
            {
                for (int index = 0; index < selectedRowsCount; ++index)
                {
                    int num2 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index]);
                    if (this.renameItems[num2].ItemType == ItemTypes.File && (targetType == TargetTypes.File || targetType == TargetTypes.FileAndFolder) || this.renameItems[num2].ItemType == ItemTypes.Folder && (targetType == TargetTypes.Folder || targetType == TargetTypes.FileAndFolder))
                    {
                        string str = "";
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            str = Path.GetFileNameWithoutExtension(this.renameItems[num2].ItemNewName);
                        else
                            str = this.renameItems[num2].ItemNewName;
                        // Remove(start) keeps only the characters before start: "photo_copy" with
                        // length 5 gives Remove(5), which is "photo". A length at least as long as
                        // the name gives "".
                        string s = str.Length <= suffixLength ? "" : str.Remove(str.Length - suffixLength);
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            this.renameItems[num2].ItemNewName = s + Path.GetExtension(this.renameItems[num2].ItemNewName);
                        else
                            this.renameItems[num2].ItemNewName = s;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Replaces OldString with NewString in the name without extension (files) or the whole
        /// name (folders), in one of three modes and with or without case. The method returns -1
        /// when either string is empty, so an empty replacement is refused here; dropping text is
        /// done by RemoveText.
        /// </summary>
        private int ReplaceText(int taskId)
        {
            int num1 = this.FindReplaceTaskIndex(taskId);
            string oldString = this.replaceTasks[num1].OldString;
            string newString = this.replaceTasks[num1].NewString;
            bool caseSensitive = this.replaceTasks[num1].CaseSensitive;
            Replace_ActionTypes actionType = this.replaceTasks[num1].ActionType;
            TargetTypes targetType = this.replaceTasks[num1].TargetType;
            if (oldString.Length == 0 || newString.Length == 0)
            {
                return -1;
            }
            int selectedRowsCount = this.fileView.SelectedRowsCount;
            int[] selectedRows    = this.fileView.GetSelectedRows();
            checked
            {
                for (int index = 0; index < selectedRowsCount; ++index)
                {
                    int num2 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index]);
                    if ((this.renameItems[num2].ItemType == ItemTypes.File && (targetType == TargetTypes.File || targetType == TargetTypes.FileAndFolder)) || (this.renameItems[num2].ItemType == ItemTypes.Folder && (targetType == TargetTypes.Folder || targetType == TargetTypes.FileAndFolder)))
                    {
                        string str2;
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            str2 = Path.GetFileNameWithoutExtension(this.renameItems[num2].ItemNewName);
                        else
                            str2 = this.renameItems[num2].ItemNewName;

                        // A name with no match hits continue in either branch, so its ItemNewName
                        // is left exactly as it was.
                        if (caseSensitive)
                        {
                            if (str2.IndexOf(oldString) < 0)
                                continue;
                            // The three action checks are separate ifs, but actionType holds one
                            // value, so at most one branch runs for each name.
                            if (actionType == Replace_ActionTypes.AllOccurrences)
                                str2 = str2.Replace(oldString, newString);
                            if (actionType == Replace_ActionTypes.FirstOccurrence)
                            {
                                // Worked case: "a-b-b" with old "b" and new "c" gives index 2,
                                // head "a-" and tail "-b", so the result is "a-c-b". A match at
                                // index 0 leaves the head empty.
                                int index1 = str2.IndexOf(oldString);
                                string str1 = "";
                                if (index1 > 0)
                                    str1 = str2.Substring(0, index1);
                                string str3 = str2.Substring(index1 + oldString.Length);
                                str2 = str1 + newString + str3;
                            }
                            if (actionType == Replace_ActionTypes.LastOccurrence)
                            {
                                // The same input "a-b-b" gives last index 4, head "a-b-" and an
                                // empty tail, so the result is "a-b-c".
                                int index1 = str2.LastIndexOf(oldString);
                                string str1 = "";
                                if (index1 > 0)
                                    str1 = str2.Substring(0, index1);
                                string str3 = str2.Substring(index1 + oldString.Length);
                                str2 = str1 + newString + str3;
                            }
                        }
                        else
                        {
                            // This branch finds matches by current-culture, case-insensitive
                            // comparison, so "IMG" matches "img" and "Img".
                            if (str2.IndexOf(oldString, StringComparison.CurrentCultureIgnoreCase) < 0)
                                continue;
                            if (actionType == Replace_ActionTypes.AllOccurrences)
                                str2 = Regex.Replace(str2, Regex.Escape(oldString), newString.Replace("$", "$$"), RegexOptions.IgnoreCase);
                            if (actionType == Replace_ActionTypes.FirstOccurrence)
                            {
                                int index1 = str2.IndexOf(oldString, StringComparison.CurrentCultureIgnoreCase);
                                string str1 = "";
                                if (index1 > 0)
                                    str1 = str2.Substring(0, index1);
                                // The matched span is taken to be OldString.Length characters
                                // long, and the tail starts right after it.
                                string str3 = str2.Substring(index1 + oldString.Length);
                                str2 = str1 + newString + str3;
                            }
                            if (actionType == Replace_ActionTypes.LastOccurrence)
                            {
                                int index1 = str2.LastIndexOf(oldString, StringComparison.CurrentCultureIgnoreCase);
                                string str1 = "";
                                if (index1 > 0)
                                    str1 = str2.Substring(0, index1);
                                string str3 = str2.Substring(index1 + oldString.Length);
                                str2 = str1 + newString + str3;
                            }
                        }
                        // The extension is read again from the untouched ItemNewName and added
                        // back, so no replace mode can alter a file's extension.
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            this.renameItems[num2].ItemNewName = str2 + Path.GetExtension(this.renameItems[num2].ItemNewName);
                        else
                            this.renameItems[num2].ItemNewName = str2;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Removes Substring from the name without extension (files) or the whole name (folders):
        /// all, first or last occurrence, with or without case. It returns -1 for an empty
        /// substring and 0 otherwise; names without a match are skipped unchanged.
        /// </summary>
        private int RemoveText(int taskId)
        {
            int num1 = this.FindRemoveTaskIndex(taskId);
            string substring = this.removeTasks[num1].Substring;
            bool caseSensitive = this.removeTasks[num1].CaseSensitive;
            Remove_ActionTypes actionType = this.removeTasks[num1].ActionType;
            TargetTypes targetType = this.removeTasks[num1].TargetType;
            if (substring.Length == 0)
            {
                return -1;
            }
            int selectedRowsCount = this.fileView.SelectedRowsCount;
            int[] selectedRows    = this.fileView.GetSelectedRows();
            checked
            {
                for (int index = 0; index < selectedRowsCount; ++index)
                {
                    int num2 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index]);
                    if ((this.renameItems[num2].ItemType == ItemTypes.File && (targetType == TargetTypes.File || targetType == TargetTypes.FileAndFolder)) || (this.renameItems[num2].ItemType == ItemTypes.Folder && (targetType == TargetTypes.Folder || targetType == TargetTypes.FileAndFolder)))
                    {
                        string str;
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            str = Path.GetFileNameWithoutExtension(this.renameItems[num2].ItemNewName);
                        else
                            str = this.renameItems[num2].ItemNewName;
                        if (caseSensitive)
                        {
                            if (str.IndexOf(substring) < 0)
                                continue;
                            // Replace with an empty string drops every case-sensitive occurrence.
                            if (actionType == Remove_ActionTypes.AllOccurrences)
                                str = str.Replace(substring, "");
                            if (actionType == Remove_ActionTypes.FirstOccurrence)
                            {
                                int index1 = str.IndexOf(substring);
                                // Worked case: "a_b_c" with "_" gives "ab_c" for the first
                                // occurrence, and "a_bc" for the last.
                                str = str.Remove(index1, substring.Length);
                            }
                            if (actionType == Remove_ActionTypes.LastOccurrence)
                            {
                                // The last-occurrence search uses current-culture comparison, the
                                // same as the IndexOf check that let this name through.
                                int index1 = str.LastIndexOf(substring, StringComparison.CurrentCulture);
                                str = str.Remove(index1, substring.Length);
                            }
                        }
                        else
                        {
                            if (str.IndexOf(substring, StringComparison.CurrentCultureIgnoreCase) < 0)
                                continue;
                            if (actionType == Remove_ActionTypes.AllOccurrences)
                                str = Regex.Replace(str, Regex.Escape(substring), "", RegexOptions.IgnoreCase);
                            if (actionType == Remove_ActionTypes.FirstOccurrence)
                            {
                                int index1 = str.IndexOf(substring, StringComparison.CurrentCultureIgnoreCase);
                                str = str.Remove(index1, substring.Length);
                            }
                            if (actionType == Remove_ActionTypes.LastOccurrence)
                            {
                                int index1 = str.LastIndexOf(substring, StringComparison.CurrentCultureIgnoreCase);
                                str = str.Remove(index1, substring.Length);
                            }
                        }
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            this.renameItems[num2].ItemNewName = str + Path.GetExtension(this.renameItems[num2].ItemNewName);
                        else
                            this.renameItems[num2].ItemNewName = str;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Applies one of four case changes to the name without extension (files) or the whole name
        /// (folders) of each targeted selected item. It has no -1 path and always returns 0.
        /// </summary>
        private int ChangeLetterCase(int taskId)
        {
            int num1 = this.FindCaseTaskIndex(taskId);
            ChangeCase_ActionTypes actionType = this.changeCaseTasks[num1].ActionType;
            TargetTypes targetType = this.changeCaseTasks[num1].TargetType;
            int selectedRowsCount = this.fileView.SelectedRowsCount;
            int[] selectedRows    = this.fileView.GetSelectedRows();
            checked
            {
                for (int index = 0; index < selectedRowsCount; ++index)
                {
                    int num2 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index]);
                    if ((this.renameItems[num2].ItemType == ItemTypes.File && (targetType == TargetTypes.File || targetType == TargetTypes.FileAndFolder)) || (this.renameItems[num2].ItemType == ItemTypes.Folder && (targetType == TargetTypes.Folder || targetType == TargetTypes.FileAndFolder)))
                    {
                        string s = "";
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            s = Path.GetFileNameWithoutExtension(this.renameItems[num2].ItemNewName);
                        else
                            s = this.renameItems[num2].ItemNewName;
                        // ToLower and ToUpper without arguments use the current culture's casing
                        // rules.
                        if (actionType == ChangeCase_ActionTypes.ChangeAllLowercase)
                            s = s.ToLower();
                        if (actionType == ChangeCase_ActionTypes.ChangeAllUppercase)
                            s = s.ToUpper();
                        if (actionType == ChangeCase_ActionTypes.ChangeFirstLowercase)
                        {
                            // An empty name is skipped here because Substring(0, 1) would throw on
                            // it. Only the first character changes, so "rePort" becomes "RePort"
                            // under ChangeFirstUppercase.
                            if (s.Length == 0)
                                continue;

                            s = s.Substring(0, 1).ToLower() + s.Substring(1);
                        }

                        if (actionType == ChangeCase_ActionTypes.ChangeFirstUppercase)
                        {
                            if (s.Length == 0)
                                continue;

                            s = s.Substring(0, 1).ToUpper() + s.Substring(1);
                        }
                        if (this.renameItems[num2].ItemType == ItemTypes.File)
                            this.renameItems[num2].ItemNewName = s + Path.GetExtension(this.renameItems[num2].ItemNewName);
                        else
                            this.renameItems[num2].ItemNewName = s;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Swaps OldExtension for NewExtension on selected items, returning -1 when either is empty
        /// and 0 otherwise. No TargetType is read, so every selected row is tested, folders
        /// included.
        /// </summary>
        private int ChangeExtension(int taskId)
        {
            int num1 = this.FindExtensionTaskIndex(taskId);
            string oldExtension = this.extensionTasks[num1].OldExtension;
            string newExtension = this.extensionTasks[num1].NewExtension;
            if (oldExtension.Length == 0 || newExtension.Length == 0)
            {
                return -1;
            }

            // Path.GetExtension returns the extension with its leading dot, so a missing dot is
            // added here to let "txt" and ".txt" behave the same.
            if (oldExtension.Substring(0, 1) != ".")
                oldExtension = "." + oldExtension;

            if (newExtension.Substring(0, 1) != ".")
                newExtension = "." + newExtension;

            int selectedRowsCount = this.fileView.SelectedRowsCount;
            int[] selectedRows = this.fileView.GetSelectedRows();
            checked
            {
                for (int index = 0; index < selectedRowsCount; ++index)
                {
                    int num2 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index]);
                    string str = Path.GetFileNameWithoutExtension(this.renameItems[num2].ItemNewName);

                    // Both sides are lowercased, so "photo.JPG" with old "jpg" and new "png"
                    // becomes "photo.png". Names with another or no extension stay as they are.
                    if (Path.GetExtension(this.renameItems[num2].ItemNewName).ToLower() == oldExtension.ToLower())
                        this.renameItems[num2].ItemNewName = str + newExtension;
                }
                return 0;
            }
        }

        /// <summary>
        /// Writes a running number into each targeted selected name, based on a pattern containing
        /// "{0}". The number can replace the name, go in front of it or go before a file's
        /// extension. It returns -1 when the pattern lacks "{0}" and 0 otherwise.
        /// </summary>
        private int ApplyNumericalOrder(int taskId)
        {
            int num1 = this.FindNumberingTaskIndex(taskId);
            string pattern = this.numberingTasks[num1].Pattern;
            int fromNumber = this.numberingTasks[num1].FromNumber;
            int wildcardLength = this.numberingTasks[num1].WildcardLength;
            TargetTypes targetType = this.numberingTasks[num1].TargetType;
            AddNumericalOrder_ActionTypes actionType = this.numberingTasks[num1].ActionType;
            if (!pattern.Contains("{0}"))
            {
                return -1;
            }
            // The zeros form a custom numeric format: length 3 gives "000", so 7 prints as "007",
            // while 1234 still prints in full. Length 0 gives an empty format and plain digits. A
            // negative length makes the string constructor throw.
            string str1 = new string('0', wildcardLength);
            // Only the first "{0}" is the number slot; the text before it and after its three
            // characters is kept around every number.
            int index = pattern.IndexOf("{0}");
            string str2 = pattern.Substring(0, index);
            string str3 = pattern.Substring(index + 3);
            int selectedRowsCount = this.fileView.SelectedRowsCount;
            // The counter starts at FromNumber and advances only for rows that pass the type
            // filter, so skipped items use no number. Numbering follows the order of
            // GetSelectedRows.
            int num2 = fromNumber;
            int[] selectedRows    = this.fileView.GetSelectedRows();
            checked
            {
                for (int index1 = 0; index1 < selectedRowsCount; ++index1)
                {
                    int num3 = this.fileView.ViewRowHandleToDataSourceIndex(selectedRows[index1]);
                    if ((this.renameItems[num3].ItemType == ItemTypes.File && (targetType == TargetTypes.File || targetType == TargetTypes.FileAndFolder)) || (this.renameItems[num3].ItemType == ItemTypes.Folder && (targetType == TargetTypes.Folder || targetType == TargetTypes.FileAndFolder)))
                    {
                        // Worked case: pattern "Img_{0}", FromNumber 1 and length 3 give "Img_001"
                        // for the first matching row and "Img_002" for the next. Under checked,
                        // stepping past int.MaxValue throws.
                        string s = str2 + num2.ToString(str1) + str3;
                        // ReplaceWhole keeps a file's extension. AddPrefix puts the text before
                        // the whole name. AddSuffix puts it before a file's extension or at the
                        // end of a folder name.
                        if (actionType == AddNumericalOrder_ActionTypes.ReplaceWhole)
                        {
                            if (this.renameItems[num3].ItemType == ItemTypes.File)
                                this.renameItems[num3].ItemNewName = s + Path.GetExtension(this.renameItems[num3].ItemNewName);
                            else
                                this.renameItems[num3].ItemNewName = s;
                        }
                        if (actionType == AddNumericalOrder_ActionTypes.AddPrefix)
                            this.renameItems[num3].ItemNewName = s + this.renameItems[num3].ItemNewName;
                        if (actionType == AddNumericalOrder_ActionTypes.AddSuffix)
                        {
                            if (this.renameItems[num3].ItemType == ItemTypes.File)
                                this.renameItems[num3].ItemNewName = Path.GetFileNameWithoutExtension(this.renameItems[num3].ItemNewName) + s + Path.GetExtension(this.renameItems[num3].ItemNewName);
                            else
                                this.renameItems[num3].ItemNewName = this.renameItems[num3].ItemNewName + s;
                        }
                        ++num2;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Colors the new-name cell red for items whose IsChecked returns true. Other columns and
        /// unflagged rows keep the default style.
        /// </summary>
        private void HighlightFlaggedCell(object sender, RowCellStyleEventArgs e)
        {
            // Only the ItemNewName column is styled; every other column returns at once.
            if (e.Column.FieldName != nameof(BatchRename.Items.RenameItem.ItemNewName))
            {
                return;
            }
            checked
            {
                // RowHandle is a view handle and is translated before indexing renameItems, as in
                // the transforms.
                int dataSourceIndex = this.fileView.ViewRowHandleToDataSourceIndex(e.RowHandle);
                if (!this.renameItems[dataSourceIndex].IsChecked())
                {
                    return;
                }
                e.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Keeps the rename button, the selected-count caption and the preview in step with the
        /// file grid selection.
        /// </summary>
        private void fileView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // While suppressSelectionEvents is set, the handler does nothing, so selection changes
            // made then leave the button, the caption and the new names as they were.
            if (this.suppressSelectionEvents)
            {
                return;
            }
            checked
            {
                int rowCount = this.fileView.RowCount;
                int selectedRowsCount = this.fileView.SelectedRowsCount;
                if (selectedRowsCount > 0)
                {
                    this.renameButton.Enabled = true;
                }
                else
                {
                    this.renameButton.Enabled = false;
                }
                string str2 = "";
                if (selectedRowsCount > 1)
                    str2 = "s";
                this.selectedStatus.Caption = selectedRowsCount.ToString() + str2 + " " + "selected";
                // The preview is rebuilt first. Then every unselected row has ItemNewName reset to
                // ItemName, which overwrites whatever the preview wrote there, so only selected
                // rows show changed names. The loop passes 0 to RowCount - 1 as row handles.
                this.RefreshRenamePreview();
                for (int index = 0; index < rowCount; ++index)
                {
                    if (!this.fileView.IsRowSelected(index))
                    {
                        int dataSourceIndex = this.fileView.ViewRowHandleToDataSourceIndex(index);
                        this.renameItems[dataSourceIndex].ItemNewName = this.renameItems[dataSourceIndex].ItemName;
                    }
                }
                // RefreshData makes the grid show the names that were just reset.
                this.fileView.RefreshData();
            }
        }

        /// <summary>
        /// The menu opens only for a right click on the row indicator area. Focusing fileGrid first
        /// matters because the select-all, clear and invert handlers below act on whichever grid is
        /// focused.
        /// </summary>
        private void ShowGridContextMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && this.fileView.CalcHitInfo(e.Location).HitTest == GridHitTest.RowIndicator)
            {
                this.fileGrid.Focus();
                // e.Location is converted with fileGrid.PointToScreen, so it is taken as relative
                // to fileGrid, and ShowPopup gets screen coordinates.
                this.gridPopupMenu.ShowPopup(this.fileGrid.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// On the file grid this selects every row. On the task grid it enables every task, marks
        /// the project changed and rebuilds the preview. The two checks are independent, and if
        /// neither grid has focus nothing happens.
        /// </summary>
        private void SelectAllItems(object sender, ItemClickEventArgs e)
        {

            if (this.fileGrid.Focused)
                this.fileView.SelectAll();
            if (this.taskGrid.Focused)

            {
                // Tasks are enabled by setting IsEnabled directly, so taskView.RefreshData is
                // needed afterwards to show the new state.
                for (int index = 0; index < this.orderedTasks.Count; index++)
                {
                    this.orderedTasks[index].IsEnabled = true;
                }
                this.taskView.RefreshData();
                Globals.LicenseState.IsProjectChanged = true;
                this.RefreshRenamePreview();
            }
        }

        /// <summary>
        /// The counterpart of SelectAllItems: it clears the file grid selection, or disables every
        /// task and then refreshes the task view, the project flag and the preview.
        /// </summary>
        private void ClearAllSelection(object sender, ItemClickEventArgs e)
        {
            if (this.fileGrid.Focused)
                this.fileView.ClearSelection();
            if (this.taskGrid.Focused)

            {
                for (int index = 0; index < this.orderedTasks.Count; index++)
                {
                    this.orderedTasks[index].IsEnabled = false;
                }
                this.taskView.RefreshData();
                Globals.LicenseState.IsProjectChanged = true;
                this.RefreshRenamePreview();
            }
        }

        /// <summary>
        /// On the file grid it flips the selection of each row handle. On the task grid it toggles
        /// each task's IsEnabled, then refreshes as the other handlers do.
        /// </summary>
        private void InvertSelection(object sender, ItemClickEventArgs e)
        {
            if (this.fileGrid.Focused)
            {
                int index = 0;
                checked
                {
                    // With RowCount 0 the upper bound is -1, so the loop body never runs.
                    int num = this.fileView.RowCount - 1;
                    while (index <= num)
                    {
                        this.fileView.InvertRowSelection(index);
                        ++index;
                    }
                }
            }
            if (this.taskGrid.Focused)

            {
                for (int index = 0; index < this.orderedTasks.Count; index++)
                {
                    this.orderedTasks[index].IsEnabled = !this.orderedTasks[index].IsEnabled;
                }
                this.taskView.RefreshData();
                Globals.LicenseState.IsProjectChanged = true;
                this.RefreshRenamePreview();
            }
        }

        /// <summary>
        /// Checks, in order, that tasks exist, that one is enabled, that items exist, that rows are
        /// selected and, when copying to the output folder, that OutputFolder is an existing directory. The
        /// first failure shows a message and stops. Only when every check passes is frmStart opened
        /// modally, with this form as owner.
        /// </summary>
        private void ValidateAndStartRename(object sender, ItemClickEventArgs e)
        {
            // CloseEditor ends any open in-place edit and saves its value, so the task checks
            // below see the latest settings.
            this.propertyGrid.CloseEditor();
            this.taskView.CloseEditor();


            if (orderedTasks.Count == 0)
            {
                MessageBox.Show("Please add file(s) or folder(s)", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            bool selectedOptions = false;

            // One enabled task is enough; the loop stops at the first one it finds.
            for (int i = 0; i < orderedTasks.Count; i++)
            {
                if (orderedTasks[i].IsEnabled)
                {
                    selectedOptions = true;
                    break;
                }
            }

            if (!selectedOptions)
            {
                MessageBox.Show("Please select options.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            if (this.renameItems.Count == 0)
            {
                MessageBox.Show("There is no Preview to create the Batch Rename.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (this.fileView.SelectedRowsCount == 0)
            {
                MessageBox.Show("Please select the checkbox to select the files or folders to Batch Rename.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The output folder is checked only when original files are not modified in place. An
            // empty path and a missing directory each get their own message.
            if (!Globals.LicenseState.ModifyOriginalFiles)
            {
                if (Globals.LicenseState.OutputFolder.Length == 0)
                {
                    MessageBox.Show("Please select the Output Folder.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (!Directory.Exists(Globals.LicenseState.OutputFolder))
                {
                    MessageBox.Show("Folder does not exist.", Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            using Form frmStart = new frmStart
            {
                Owner = this
            };
            // ShowDialog blocks until frmStart closes, and the using declaration disposes the form
            // when this method exits.
            frmStart.ShowDialog();
        }

        /// <summary>
        /// Hands out the same fileView instance that all selection logic here reads, so callers see
        /// its live selection and rows.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView DoGetGridViewFile()
        {
            return this.fileView;
        }
    }

}
