/*
 * Shows a list of files and folders, checks each one, and on Move moves, copies, renames or
 * deletes them on disk. The owner form decides where the items come from. Rows selected in the
 * main form's grid become plain moves. Every row of the undo form's grid is turned around, so the
 * item goes back from its new path to its old one. ValidateItems gives each item a Status,
 * btnDo_Click acts only on Ready items and writes their Result, and gridView1_RowCellStyle colors
 * both from the same items list the grid is bound to. Successful non-undo moves are saved as
 * execution lines under one execution record made on first use, and each outcome can be appended
 * to a text log.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using App.Models;

namespace BatchRenamePro
{
    /// <summary>
    /// Holds the items list, the undo flag and the execution ids for a single run. Owner must be
    /// set before Load, because LoadItems reads Owner.Name and casts Owner to frmMain or frmUndo.
    /// </summary>
    public class frmStart : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Items to be renamed.
        /// </summary>
        private List<RenameItem> items;

        /// <summary>
        /// Record ID of the last Execution Line record.
        /// </summary>
        private int lastRecordId;

        /// <summary>
        /// ID of the last Execution Log record.
        /// </summary>
        private int executionId;

        /// <summary>
        /// Called from undo form or not.
        /// </summary>
        private bool isFromUndo;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private GridColumn colItemName;
        private GridColumn colItemDirectory;
        private GridColumn colItemDestinationDirectory;
        private GridColumn colItemNewName;
        private GridColumn colStatus;
        private GridColumn colResult;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDo;
        private GridColumn colItemType;
        private GridColumn colItemID;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.CheckEdit chkIsSaveLog;
        private DevExpress.XtraEditors.ButtonEdit txtLogPath;

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmStart()
        {
            // The list is created before InitializeComponent and bound to the grid in
            // frmStart_Load. LoadItems adds to this same instance, so the grid shows the new rows
            // after RefreshData.
            items = new List<RenameItem>();

            InitializeComponent();
        }

        /// <summary>
        /// Close the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is disabled while btnDo_Click runs, so this button cannot close the form
            // in the middle of a run.
            this.Close();
        }

        /// <summary>
        /// Form is loading.
        /// </summary>
        private void frmStart_Load(object sender, EventArgs e)
        {
            // Setting chkIsSaveLog.Checked and txtLogPath.Text below fires their change handlers,
            // which set IsProjectChanged to true; the value is saved here and put back at the end so that
            // loading the form does not change it.
            bool isProjectChanged = Globals.LicenseState.IsProjectChanged;

            this.chkIsSaveLog.Checked = Globals.LicenseState.CreateLog;
            this.txtLogPath.Text = Globals.LicenseState.LogFile;
            // An empty stored path falls back to BatchRenamePro.log in the user's documents
            // folder. txtLogPath_EditValueChanged also writes that default back to LogFile.
            if (Globals.LicenseState.LogFile.Length == 0)
            {
                this.txtLogPath.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\BatchRenamePro.log";
            }

            // Binding comes before LoadItems and ValidateItems, which fill and mark the list in
            // place. RefreshData afterwards makes the grid show the rows and their statuses.
            this.gridControl1.DataSource = items;

            LoadItems();

            ValidateItems();

            this.gridView1.RefreshData();

            Globals.LicenseState.IsProjectChanged = isProjectChanged;
        }

        /// <summary>
        /// Fills items from the owner form, chosen by the owner's Name. A main form supplies only
        /// its selected rows, and an undo form supplies all of its rows. An owner with any other
        /// name leaves the list empty.
        /// </summary>
        private void LoadItems()
        {
            #region Kiểm tra xem bản ghi đã tồn tại ở File chưa

            // When any license record matches both the license email and the user license id, the
            // method returns at once and loads no items. ValidateItems then finds nothing Ready
            // and clears lblInfo.
            for (int i = 0; i < Globals.LicenseState.LicenseRecords.Count; i++)
            {
                if (Globals.LicenseState.LicenseRecords[i].email == Globals.LicenseState.LicenseEmail
                    && Globals.LicenseState.LicenseRecords[i].license_id == Globals.LicenseState.UserLicenseId)
                {
                    return;
                }
            }

            #endregion

            #region Lấy thông tin thư mục/file cần đổi tên

            if (this.Owner.Name == "BatchRenamePro_MainForm")
            {
                // Leaving isFromUndo false makes MoveFile copy files unless ModifyOriginalFiles is
                // on, and lets successful moves be saved as execution lines.
                isFromUndo = false;

                // Get information
                DevExpress.XtraGrid.Views.Grid.GridView gridCopyFrom = ((frmMain)this.Owner).DoGetGridViewFile();
                int countSelected = gridCopyFrom.SelectedRowsCount;
                int[] selectedRows = gridCopyFrom.GetSelectedRows();
                // selectedRows holds row handles of the main grid. Each row is copied field by
                // field, with Status and Result reset to None so that ValidateItems and
                // btnDo_Click set them again.
                for (int i = 0; i < countSelected; i++)
                {
                    BatchRename.Items.RenameItem row = gridCopyFrom.GetRow(selectedRows[i]) as BatchRename.Items.RenameItem;
                    RenameItem moveItem = new RenameItem();
                    moveItem.ItemID = row.ItemID;
                    moveItem.ItemName = row.ItemName;
                    moveItem.ItemNewName = row.ItemNewName;
                    moveItem.ItemType = row.ItemType;
                    moveItem.ItemDirectory = row.ItemDirectory;
                    moveItem.ItemDestinationDirectory = row.ItemDestinationDirectory;
                    moveItem.ItemPath = row.ItemPath;
                    moveItem.Status = ItemStatus.None;
                    moveItem.Result = ItemResult.None;

                    // Add item
                    items.Add(moveItem);
                }
            }

            if (this.Owner.Name == "BatchRenamePro_UndoForm")
            {
                // isFromUndo makes MoveFile always move rather than copy, skips the OutputFolder
                // check in btnDo_Click, and stops execution lines being saved for the undo itself.
                isFromUndo = true;

                // Get information
                DevExpress.XtraGrid.Views.Grid.GridView gridRecord = ((frmUndo)this.Owner).DoGetGridViewRecord();
                for (int i = 0; i < gridRecord.RowCount; i++)
                {
                    Records.RenameRecord row = gridRecord.GetRow(i) as Records.RenameRecord;
                    RenameItem moveItem = new RenameItem();
                    // The record is reversed: the item starts at NewPath and goes back to OldPath.
                    // For example, OldPath C:\A\x.txt and NewPath C:\A\y.txt give ItemName y.txt
                    // and ItemNewName x.txt, both in C:\A, so the undo renames y.txt back to
                    // x.txt.
                    moveItem.ItemID = row.RecordID;
                    moveItem.ItemName = System.IO.Path.GetFileName(row.NewPath);
                    moveItem.ItemNewName = System.IO.Path.GetFileName(row.OldPath);
                    moveItem.ItemType = row.ItemType;
                    moveItem.ItemDirectory = System.IO.Path.GetDirectoryName(row.NewPath);
                    moveItem.ItemDestinationDirectory = System.IO.Path.GetDirectoryName(row.OldPath);
                    moveItem.Delete = false;

                    // A file whose recorded change moved it to another folder (compared without
                    // case) is deleted at NewPath rather than moved back. This matches MoveFile,
                    // which copies instead of moving outside in-place renames and undo, leaving the
                    // source at OldPath. The new-name text is only for display, because Delete
                    // items skip the naming checks in ValidateItems.
                    if (moveItem.ItemType == ItemTypes.File && moveItem.ItemDirectory.ToLower() != moveItem.ItemDestinationDirectory.ToLower())
                    {
                        moveItem.Delete = true;
                        moveItem.ItemNewName = "(File is deleted)";
                    }

                    // ItemPath is the item's current location, NewPath, which MoveFile, MoveFolder
                    // or File.Delete act on.
                    moveItem.ItemPath = row.NewPath;
                    moveItem.Status = ItemStatus.None;
                    moveItem.Result = ItemResult.None;

                    // Add item
                    items.Add(moveItem);
                }
            }

            // Column widths are fitted to the loaded text; with no rows this step is skipped.
            if (items.Count > 0)
            {
                gridView1.BestFitColumns();
            }

            #endregion
        }

        #region Private methods

        /// <summary>
        /// Move button click.
        /// </summary>
        private void btnDo_Click(object sender, EventArgs e)
        {
            // The OutputFolder check is skipped when the original files are renamed and for undo runs.
            if (false == Globals.LicenseState.ModifyOriginalFiles && false == isFromUndo && false == Directory.Exists(Globals.LicenseState.OutputFolder))
            {
                System.Windows.Forms.MessageBox.Show("Source folder does not exist.", Globals.LicenseState.DefaultLabel, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            if (this.chkIsSaveLog.Checked && this.txtLogPath.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please enter Log Path.", Globals.LicenseState.DefaultLabel, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.txtLogPath.Focus();
                return;
            }

            // Controls are locked for the run. btnDo is never enabled again, so each form instance
            // runs Move at most once, while the other three controls are turned back on at the
            // end.
            btnDo.Enabled = false;
            chkIsSaveLog.Enabled = false;
            txtLogPath.Enabled = false;
            btnCancel.Enabled = false;

            int countItemsMoved = 0;

            // The path and the checkbox are read once, so the whole run logs with the same
            // settings.
            string logPath = this.txtLogPath.Text;
            bool isSaveLog = this.chkIsSaveLog.Checked;
            if (this.chkIsSaveLog.Checked && File.Exists(logPath))
            {
                // Deleting an existing log first means the file holds only this run's entries;
                // DoLog creates it again on the first append.
                File.Delete(logPath);
            }

            // Duyet qua tung file trong list
            int countItems = gridView1.RowCount;
            string message = "";

            // The loop runs on the UI thread. The wait cursor and the DoEvents calls let the
            // window repaint between items.
            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();

            for (int i = 0; i < countItems; i++)
            {
                // Only items that ValidateItems left Ready are acted on; every other item gets
                // Result Skip.
                if (items[i].Status == ItemStatus.Ready)
                {
                    string ItemDestinationPath = items[i].ItemDestinationDirectory;
                    // The trailing backslash is added only for the log text and the saved NewPath.
                    // MoveFile and MoveFolder receive the raw directory and pad it themselves. A
                    // Ready non-delete item always has a non-empty destination, so Substring has a
                    // last character to read.
                    if (ItemDestinationPath.Substring(ItemDestinationPath.Length - 1, 1) != @"\")
                    {
                        ItemDestinationPath = ItemDestinationPath + @"\";
                    }

                    if (items[i].ItemType == ItemTypes.File)
                    {
                        if (false == items[i].Delete)
                        {
                            // Thực hiện di chuyển file
                            message = MoveFile(items[i].ItemPath, items[i].ItemNewName, items[i].ItemDestinationDirectory);

                            if (message == "OK")
                            {
                                items[i].Result = ItemResult.Success;
                                message = "[Move " + items[i].ItemTypeString + "] " + items[i].ItemPath + " to " + ItemDestinationPath + items[i].ItemNewName;
                                if (isSaveLog) frmStart.DoLog(logPath, message);
                                countItemsMoved++;

                                if (false == isFromUndo)
                                {
                                    // Save Execution Line
                                    Globals.LicenseState.RecordedItemCount++;
                                    // The saved OldPath is where the item was and NewPath is where
                                    // it now is. LoadItems swaps this pair when the record is
                                    // undone.
                                    SaveExecutionLine(ItemTypes.File, items[i].ItemPath, ItemDestinationPath + items[i].ItemNewName);
                                }
                            }
                            else
                            {
                                items[i].Result = ItemResult.Failed;
                                message = "[Move " + items[i].ItemTypeString + "] " + items[i].ItemPath + " to " + ItemDestinationPath + items[i].ItemNewName + ". " + message;
                                if (isSaveLog) frmStart.DoLog(logPath, message);
                            }
                        }
                        else
                        {
                            // Thực hiện xóa file
                            try
                            {
                                // LoadItems sets Delete to true only on its undo path. A
                                // successful delete gets Success but is not added to
                                // countItemsMoved, so the labels count moves only. The log line
                                // ends in "(File is deleted)" because ItemNewName holds that text.
                                System.IO.File.Delete(items[i].ItemPath);
                                items[i].Result = ItemResult.Success;
                                message = "[Move " + items[i].ItemTypeString + "] " + items[i].ItemPath + " to " + items[i].ItemNewName;
                                if (isSaveLog) frmStart.DoLog(logPath, message);
                            }
                            catch (Exception ex)
                            {
                                items[i].Result = ItemResult.Failed;
                                message = "[Move " + items[i].ItemTypeString + "] " + items[i].ItemPath + " to " + items[i].ItemNewName + ". " + ex.Message;
                                if (isSaveLog) frmStart.DoLog(logPath, message);
                            }
                        }
                    }

                    if (items[i].ItemType == ItemTypes.Folder)
                    {
                        // Thực hiện di chuyển folder
                        message = MoveFolder(items[i].ItemPath, items[i].ItemName, items[i].ItemNewName, items[i].ItemDestinationDirectory);

                        if (message == "OK")
                        {
                            items[i].Result = ItemResult.Success;
                            message = "[Move " + items[i].ItemTypeString + "] " + items[i].ItemPath + " to " + ItemDestinationPath + items[i].ItemNewName;
                            if (isSaveLog) frmStart.DoLog(logPath, message);
                            countItemsMoved++;

                            if (false == isFromUndo)
                            {
                                // Save Execution Line
                                Globals.LicenseState.RecordedItemCount++;
                                SaveExecutionLine(ItemTypes.Folder, items[i].ItemPath, ItemDestinationPath + items[i].ItemNewName);
                            }
                        }
                        else
                        {
                            items[i].Result = ItemResult.Failed;
                            message = "[Move " + items[i].ItemTypeString + "] " + items[i].ItemPath + " to " + ItemDestinationPath + items[i].ItemNewName + ". " + message;
                            if (isSaveLog) frmStart.DoLog(logPath, message);
                        }
                    }
                }
                else
                {
                    // Items that are not Ready, such as those with Skip, NameExist or
                    // FileNotExist, are left untouched on disk.
                    items[i].Result = ItemResult.Skip;
                }

                // RefreshData redraws statuses and colors after each item, and MakeRowVisible
                // scrolls to row i so progress stays in view.
                this.gridView1.RefreshData();
                this.gridView1.MakeRowVisible(i);

                // The label changes only once something has moved. A run with zero moves keeps the
                // ValidateItems text until the end, where it is replaced.
                if (countItemsMoved == 1)
                {
                    this.lblInfo.Text = "1 item is moved. Click 'Cancel' button to system.";
                }
                if (countItemsMoved > 1)
                {
                    this.lblInfo.Text = countItemsMoved.ToString() + " items are moved. Click 'Cancel' button to system.";
                }

                System.Windows.Forms.Application.DoEvents();
            }

            System.Windows.Forms.Application.UseWaitCursor = false;
            System.Windows.Forms.Application.DoEvents();

            if (countItemsMoved == 0)
            {
                this.lblInfo.Text = "Nothing is updated.";
            }

            chkIsSaveLog.Enabled = true;
            txtLogPath.Enabled = true;
            btnCancel.Enabled = true;
        }

        /// <summary>
        /// Validate.
        /// </summary>
        private void ValidateItems()
        {
            // Runs the checks in order and stops each item at the first one that fails.
            // SetSelected(true) marks an item with a problem, which gridView1_RowCellStyle shows
            // by drawing its new name in red. Ready is set early and is kept only when no later
            // check replaces it.
            int count, countReady;
            {
                count = items.Count;
                for (int i = 0; i < count; i++)
                {
                    // Readonly
                    items[i].SetSelected(false);

                    // Remove item
                    if (items[i].Delete)
                    {
                        // A delete item only needs its file to still exist at ItemPath; all naming
                        // and destination checks are skipped for it.
                        if (File.Exists(items[i].ItemPath))
                        {
                            items[i].Status = ItemStatus.Ready;
                        }
                        else
                        {
                            items[i].SetSelected(true); // not click move button
                            items[i].Status = ItemStatus.FileNotExist;
                        }

                        continue;
                    }
                    else
                    {
                        if (items[i].ItemDestinationDirectory.Length > 0)
                        {
                            items[i].Status = ItemStatus.Ready;
                        }
                        else
                        {
                            // A non-delete item without a destination gets None but is not marked,
                            // so btnDo_Click skips it while its new name stays green.
                            items[i].Status = ItemStatus.None;
                            continue;
                        }
                    }

                    // No change
                    if (items[i].ItemName == items[i].ItemNewName && items[i].ItemDirectory == items[i].ItemDestinationDirectory)
                    {
                        // Name and directory are compared with case here, so a change of letter
                        // case alone still goes on to the later checks.
                        items[i].SetSelected(true);
                        items[i].Status = ItemStatus.Skip;
                        continue;
                    }

                    // Naming rules
                    string ItemNewName = items[i].ItemNewName;
                    if (ItemNewName.Length == 0)
                    {
                        items[i].SetSelected(true);
                        items[i].Status = ItemStatus.InvalidName;
                        continue;
                    }
                    else if (false == Globals.LicenseState.IsSafeInput(items[i].ItemNewName))
                    {
                        items[i].SetSelected(true);
                        items[i].Status = ItemStatus.InvalidName;
                        continue;
                    }
                    else
                    {
                        if (items[i].ItemType == ItemTypes.File)
                        {
                            // A file name with nothing before its extension, such as ".txt", gives
                            // an empty result here and is rejected.
                            if (Path.GetFileNameWithoutExtension(ItemNewName) == "")
                            {
                                items[i].SetSelected(true);
                                items[i].Status = ItemStatus.InvalidName;
                                continue;
                            }
                        }
                    }

                    // New name should not duplicated while processing in listview
                    string str2 = ItemNewName.ToLower();
                    string str3 = items[i].ItemDestinationDirectory.ToString().ToLower();
                    // Only earlier rows are compared, without case. Of two items aimed at the same
                    // name in the same directory, the later one gets NameExist: rows 0 and 3
                    // targeting a.TXT and A.txt in C:\Out leave row 3 marked.
                    for (int j = 0; j < i; j++)
                    {
                        if (items[j].ItemNewName.ToLower() == str2 && items[j].ItemDestinationDirectory.ToString().ToLower() == str3)
                        {
                            if (items.FindIndex(0, count, delegate(RenameItem item) { return item.ItemID == items[j].ItemID; }) < 0)
                            {
                                break;
                            }

                            items[i].SetSelected(true);
                            items[i].Status = ItemStatus.NameExist;
                            break;
                        }
                    }

                    // New name should not duplicated with exist items
                    string path = Path.Combine(items[i].ItemDestinationDirectory, items[i].ItemNewName);
                    // A target equal to the source without case is an in-place case change, such
                    // as C:\Docs\photo.jpg to C:\Docs\Photo.jpg. The item stays Ready and skips
                    // the checks below, where File.Exists would find the source itself.
                    if (path.ToLower() == items[i].ItemPath.ToLower())
                    {
                        continue;
                    }

                    // New file name exists
                    if (File.Exists(path))
                    {
                        items[i].SetSelected(true);
                        items[i].Status = ItemStatus.NameExist;
                        continue;
                    }

                    if (Directory.Exists(path))
                    {
                        items[i].SetSelected(true);
                        items[i].Status = ItemStatus.NameExist;
                        continue;
                    }

                    // Source item is not exist
                    if (items[i].ItemType == ItemTypes.File)
                    {
                        if (false == File.Exists(items[i].ItemPath))
                        {
                            items[i].SetSelected(true);
                            items[i].Status = ItemStatus.FileNotExist;
                            continue;
                        }
                    }

                    if (items[i].ItemType == ItemTypes.Folder)
                    {
                        if (false == Directory.Exists(items[i].ItemPath))
                        {
                            items[i].SetSelected(true);
                            items[i].Status = ItemStatus.FolderNotExist;
                            continue;
                        }
                    }

                    // Readonly
                    if (Globals.LicenseState.ModifyOriginalFiles)
                    {
                        // Read-only sources are checked only when ModifyOriginalFiles is on. This
                        // is the last check, so no continue is needed.
                        if (items[i].ItemType == ItemTypes.File)
                        {
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(items[i].ItemPath);
                            if (fileInfo.IsReadOnly)
                            {
                                items[i].SetSelected(true);
                                items[i].Status = ItemStatus.Readonly;
                            }
                        }

                        if (items[i].ItemType == ItemTypes.Folder)
                        {
                            System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(items[i].ItemPath);
                            if (directoryInfo.Attributes.HasFlag(FileAttributes.ReadOnly))
                            {
                                items[i].SetSelected(true);
                                items[i].Status = ItemStatus.Readonly;
                            }
                        }
                    }
                }
            }

            // Count readly
            countReady = 0;
            // Counts the items still Ready after all checks. lblInfo shows that count, or is
            // cleared when the count is zero.
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Status == ItemStatus.Ready)
                {
                    countReady++;
                }
            }
            if (countReady == 0)
            {
                this.lblInfo.Text = "";
            }
            if (countReady == 1)
            {
                this.lblInfo.Text = "1 item will be moved.";
            }
            if (countReady > 1)
            {
                this.lblInfo.Text = countReady.ToString() + " items will be moved.";
            }
        }

        /// <summary>
        /// Move files.
        /// </summary>
        private string MoveFile(string strOldPath, string strNewName, string strNewDirectory)
        {
            // Returns "OK", or the message of the exception that the move or copy threw; callers
            // compare the result against "OK".
            string result = "OK";

            if (strNewDirectory.Substring(strNewDirectory.Length - 1, 1) != @"\")
            {
                // Needs a non-empty directory, since Substring reads its last character. For
                // example, C:\Out and a.txt give C:\Out\a.txt.
                strNewDirectory = strNewDirectory + @"\";
            }

            string NewPath = strNewDirectory + strNewName;
            try
            {
                // The file is moved when ModifyOriginalFiles is on or during an undo. Otherwise it
                // is copied and the source stays where it is. File.Copy is called without
                // overwrite, so an existing target throws and its message is returned.
                if (Globals.LicenseState.ModifyOriginalFiles || true == isFromUndo)
                {
                    File.Move(strOldPath, NewPath);
                }
                else
                {
                    File.Copy(strOldPath, NewPath);
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Move folders.
        /// </summary>
        private string MoveFolder(string strOldPath, string strOldName, string strNewName, string strNewDirectory)
        {
            string result = "OK";

            if (strNewDirectory.Substring(strNewDirectory.Length - 1, 1) != @"\")
            {
                strNewDirectory = strNewDirectory + @"\";
            }

            string path = strNewDirectory + strNewName;

            // When the names are equal apart from letter case, the folder goes through a temporary
            // name in the destination directory. This way neither Directory.Move call goes between
            // two names that differ only in case.
            if (strOldName.ToLower() == strNewName.ToLower())
            {
                // Bước 1: Đổi tên thư mục sang tên mới để đánh lừa hệ thống
                // Bước 2: Di chuyển thư mục mới tới thư mục đích

                string TempName = "";
                do
                {
                    // New GUID names are drawn until no directory of that name exists in the
                    // destination.
                    TempName = strNewDirectory + Guid.NewGuid().ToString();
                } while (System.IO.Directory.Exists(TempName));

                try
                {
                    // If the first move works and the second fails, the folder stays under the
                    // GUID name and the error message is returned.
                    Directory.Move(strOldPath, TempName);
                    Directory.Move(TempName, path);
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                }
            }
            else
            {
                try
                {
                    Directory.Move(strOldPath, path);
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Custom raw color cell.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Result")
            {
                // The row handle is converted to a data-source index before items is indexed, so
                // colors follow the list entry shown in that row.
                int rowIndex = gridView1.ViewRowHandleToDataSourceIndex(e.RowHandle);
                if (items[rowIndex].Result == ItemResult.Success)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.ForestGreen;
                }
                if (items[rowIndex].Result == ItemResult.Failed)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
            }

            if (e.Column.FieldName == "Status")
            {
                int rowIndex = gridView1.ViewRowHandleToDataSourceIndex(e.RowHandle);
                // Any Status other than Ready, including None and Skip, is drawn in red.
                if (items[rowIndex].Status == ItemStatus.Ready)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.ForestGreen;
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
            }

            if (e.Column.FieldName == "ItemNewName")
            {
                int rowIndex = gridView1.ViewRowHandleToDataSourceIndex(e.RowHandle);
                // IsSelected is the problem mark set by ValidateItems. Unmarked names are green
                // and marked ones red, and Delete rows are orange, which overrides both.
                if (!items[rowIndex].IsSelected())
                {
                    e.Appearance.ForeColor = System.Drawing.Color.ForestGreen;
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }

                if (items[rowIndex].Delete)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Orange;
                }
            }
        }

        private void chkIsSaveLog_CheckedChanged(object sender, EventArgs e)
        {
            // The path box can be used only while logging is on.
            this.txtLogPath.Enabled = this.chkIsSaveLog.Checked;
            // The checkbox state is written back to CreateLog so that frmStart_Load restores
            // it the next time.
            Globals.LicenseState.CreateLog = this.chkIsSaveLog.Checked;
            Globals.LicenseState.IsProjectChanged = true;
        }

        #region Execution

        /// <summary>
        /// Write log.
        /// </summary>
        /// <param name="strLogFile"></param>
        /// <param name="logMessage"></param>
        public static void DoLog(string strLogFile, string logMessage)
        {
            // Opens, appends to and closes the file for each entry, creating it if it is missing.
            // An entry is a dashed line, the long date and time, the message after "--> ", then a
            // dashed line followed by a blank line.
            using (StreamWriter w = File.AppendText(strLogFile))
            {
                w.Write("-------------------------------------------------------------------------------" + "\r\n");
                w.WriteLine("{0} {1}", System.DateTime.Now.ToLongDateString(), System.DateTime.Now.ToLongTimeString());
                w.WriteLine("--> {0}", logMessage);
                w.WriteLine("-------------------------------------------------------------------------------" + "\r\n");
            }
        }

        #endregion

        #region Texbox path

        private void txtLogPath_TextChanged(object sender, EventArgs e)
        {
            Globals.LicenseState.LogFile = this.txtLogPath.Text;
            Globals.LicenseState.IsProjectChanged = true;
        }

        private void txtLogPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The dialog proposes BatchRenamePro_Log with a .txt extension in the latest project
            // directory. Choosing OK sets the text, which raises EditValueChanged and stores the
            // path.
            DevExpress.XtraEditors.XtraSaveFileDialog openFileDialog = new DevExpress.XtraEditors.XtraSaveFileDialog();
            openFileDialog.Title = "Choose file logs";
            openFileDialog.InitialDirectory = Globals.LicenseState.LatestProjectDirectory;
            openFileDialog.DefaultExt = ".txt";
            openFileDialog.FileName = "BatchRenamePro_Log";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtLogPath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Khi người dùng nhập log path
        /// </summary>
        private void txtLogPath_EditValueChanged(object sender, EventArgs e)
        {
            // txtLogPath is read-only, so in the UI the path changes only through the save dialog,
            // or through frmStart_Load; each change is written to LogFile.
            Globals.LicenseState.LogFile = this.txtLogPath.Text;
            Globals.LicenseState.IsProjectChanged = true;
        }

        #endregion

        #region Save execution to database

        private void SaveExecution()
        {
            App.Data.ExecutionRecord executionObj = new App.Data.ExecutionRecord();
            // The new id is one more than the value LoadMaxExecutionId returns, so 41 gives 42. It
            // stays in executionId, so every later line of this run refers to it.
            executionId = executionObj.LoadMaxExecutionId() + 1;

            // Save
            executionObj = null;
            // A fresh ExecutionRecord, marked as a new record, is saved with that id and the
            // current time.
            executionObj = new App.Data.ExecutionRecord();
            executionObj.NewRecord = true;
            executionObj.ExecutionID = executionId;
            executionObj.ExecutionDateTime = System.DateTime.Now;
            executionObj.Save();
        }

        private void SaveExecutionLine(ItemTypes ItemType, string OldPath, string NewPath)
        {
            if (isFromUndo)
            {
                // Undo runs store nothing here; btnDo_Click also checks isFromUndo before calling.
                return;
            }

            // executionId is 0 until this form saves its first line. The execution record is
            // therefore made lazily, and a run that moves nothing writes no record.
            if (executionId == 0)
            {
                SaveExecution();
            }

            // Update record id
            lastRecordId++;

            // Save
            Records.RenameRecord lineObj = new Records.RenameRecord();
            // lastRecordId starts at 0 in each form, so lines get RecordID 1, 2, 3 in the order
            // that items succeed.
            lineObj.NewRecord = true;
            lineObj.RecordID = lastRecordId;
            lineObj.ExecutionID = executionId;
            lineObj.ItemType = ItemType;
            lineObj.OldPath = OldPath;
            lineObj.NewPath = NewPath;
            lineObj.Save();
        }

        #endregion

        #endregion

        #region Form layout

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; the base form then releases its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, buttons, log checkbox and path box, and wires their events. The grid is
        /// not editable, and filtering, grouping, sorting and the column menu are off; the ID
        /// column is added but not shown. chkIsSaveLog.EditValue is set before its CheckedChanged
        /// handler is attached, so it does not write CreateLog, and frmStart_Load later sets the
        /// stored value.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStart));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemID = new GridColumn();
            this.colItemName = new GridColumn();
            this.colItemType = new GridColumn();
            this.colItemDirectory = new GridColumn();
            this.colItemNewName = new GridColumn();
            this.colItemDestinationDirectory = new GridColumn();
            this.colStatus = new GridColumn();
            this.colResult = new GridColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDo = new System.Windows.Forms.Button();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.chkIsSaveLog = new DevExpress.XtraEditors.CheckEdit();
            this.txtLogPath = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsSaveLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(12, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(984, 474);
            this.gridControl1.TabIndex = 9;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.colItemID,
            this.colItemName,
            this.colItemType,
            this.colItemDirectory,
            this.colItemNewName,
            this.colItemDestinationDirectory,
            this.colStatus,
            this.colResult});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            // 
            // colItemID
            // 
            this.colItemID.Caption = "ID";
            this.colItemID.FieldName = "ItemID";
            this.colItemID.Name = "colItemID";
            // 
            // colItemName
            // 
            this.colItemName.Caption = "Name";
            this.colItemName.FieldName = "ItemName";
            this.colItemName.Name = "colItemName";
            this.colItemName.Visible = true;
            this.colItemName.VisibleIndex = 0;
            this.colItemName.Width = 160;
            // 
            // colItemType
            // 
            this.colItemType.Caption = "Type";
            this.colItemType.FieldName = "ItemTypeString";
            this.colItemType.Name = "colItemType";
            this.colItemType.Visible = true;
            this.colItemType.VisibleIndex = 1;
            this.colItemType.Width = 56;
            // 
            // colItemDirectory
            // 
            this.colItemDirectory.Caption = "Directory";
            this.colItemDirectory.FieldName = "ItemDirectory";
            this.colItemDirectory.Name = "colItemDirectory";
            this.colItemDirectory.Visible = true;
            this.colItemDirectory.VisibleIndex = 2;
            this.colItemDirectory.Width = 225;
            // 
            // colItemNewName
            // 
            this.colItemNewName.Caption = "New Name";
            this.colItemNewName.FieldName = "ItemNewName";
            this.colItemNewName.Name = "colItemNewName";
            this.colItemNewName.Visible = true;
            this.colItemNewName.VisibleIndex = 3;
            this.colItemNewName.Width = 159;
            // 
            // colItemDestinationDirectory
            // 
            this.colItemDestinationDirectory.Caption = "Destination Directory";
            this.colItemDestinationDirectory.FieldName = "ItemDestinationDirectory";
            this.colItemDestinationDirectory.Name = "colItemDestinationDirectory";
            this.colItemDestinationDirectory.Visible = true;
            this.colItemDestinationDirectory.VisibleIndex = 4;
            this.colItemDestinationDirectory.Width = 236;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 5;
            this.colStatus.Width = 59;
            // 
            // colResult
            // 
            this.colResult.Caption = "Result";
            this.colResult.FieldName = "Result";
            this.colResult.Name = "colResult";
            this.colResult.Visible = true;
            this.colResult.VisibleIndex = 6;
            this.colResult.Width = 71;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(921, 492);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDo
            // 
            this.btnDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDo.Location = new System.Drawing.Point(840, 492);
            this.btnDo.Name = "btnDo";
            this.btnDo.Size = new System.Drawing.Size(75, 23);
            this.btnDo.TabIndex = 10;
            this.btnDo.Text = "Move";
            this.btnDo.UseVisualStyleBackColor = true;
            this.btnDo.Click += new System.EventHandler(this.btnDo_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.Location = new System.Drawing.Point(588, 496);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(92, 14);
            this.lblInfo.TabIndex = 13;
            this.lblInfo.Text = "";
            // 
            // chkIsSaveLog
            // 
            this.chkIsSaveLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIsSaveLog.EditValue = true;
            this.chkIsSaveLog.Location = new System.Drawing.Point(12, 494);
            this.chkIsSaveLog.Name = "chkIsSaveLog";
            this.chkIsSaveLog.Properties.Caption = "Save log";
            this.chkIsSaveLog.Size = new System.Drawing.Size(109, 19);
            this.chkIsSaveLog.TabIndex = 14;
            this.chkIsSaveLog.CheckedChanged += new System.EventHandler(this.chkIsSaveLog_CheckedChanged);
            // 
            // txtLogPath
            // 
            this.txtLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogPath.Location = new System.Drawing.Point(115, 495);
            this.txtLogPath.Name = "txtLogPath";
            this.txtLogPath.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.txtLogPath.Properties.ReadOnly = true;
            this.txtLogPath.Size = new System.Drawing.Size(399, 20);
            this.txtLogPath.TabIndex = 17;
            this.txtLogPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtLogPath_ButtonClick);
            this.txtLogPath.EditValueChanged += new System.EventHandler(this.txtLogPath_EditValueChanged);
            // 
            // frmStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1008, 527);
            this.Controls.Add(this.txtLogPath);
            this.Controls.Add(this.chkIsSaveLog);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDo);
            this.Controls.Add(this.gridControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BatchRenamePro_StartForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Move Items";
            this.Load += new System.EventHandler(this.frmStart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsSaveLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
