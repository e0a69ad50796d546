/*
 * Runs the main ribbon window. On load it binds the task and file grids, restores the remembered
 * directories, window geometry and saved layout, and opens a startup project or a new one. It then
 * settles the licence state and either hides the activation items or shows the remaining trial
 * days, disabling the ribbon groups once none are left. The file list lives in renameItems. When
 * files or folders are added, each new item gets an ID one above the current maximum. The grid is
 * then refreshed, and the new rows are found by that ID range and selected with
 * suppressSelectionEvents raised around each selection, before the status captions and rename
 * preview are updated. Sorting is hooked so that the size column orders by the numeric FileSize
 * and every finished sort rebuilds the preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using DevExpress.XtraBars;
using BatchRename.Items;
using Globals;

namespace BatchRenamePro
{
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        /// <summary>
        /// Sets the form up in a fixed order. Grids are bound and view events attached before any
        /// project is opened, so the menu and sort handlers are already in place when rows appear.
        /// The splash screen is closed only after every other step, licence handling included.
        /// </summary>
        private void HandleFormLoad(object sender, EventArgs e)
        {
            // 初始化
            taskGrid.DataSource = orderedTasks;
            // The add paths change renameItems directly and then call fileGrid.RefreshDataSource
            // before reading rows back through fileView.
            fileGrid.DataSource = renameItems;

            // The task grid never shows a context menu, while the file grid keeps a trimmed one.
            taskView.PopupMenuShowing += BlockPopupMenu;
            fileView.PopupMenuShowing += HideGridMenuItems;
            fileView.EndSorting += HandleEndSorting;
            fileView.CustomColumnSort += HandleCustomColumnSort;

            //访问最后使用文件夹
            LicenseState.LatestFileDirectory = Properties.Settings.Default.LatestFileDirectory;
            // Each of the three remembered directories is checked in two steps: a folder that no
            // longer exists becomes empty, and an empty value falls back to the Personal folder.
            // For example, a saved path on a removed drive becomes "" and then the Personal
            // folder.
            if (!Directory.Exists(LicenseState.LatestFileDirectory))
            {
                LicenseState.LatestFileDirectory = "";
            }
            if (LicenseState.LatestFileDirectory.Length == 0)
            {
                LicenseState.LatestFileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            LicenseState.LatestFolderDirectory = Properties.Settings.Default.LatestFolderDirectory;
            if (!Directory.Exists(LicenseState.LatestFolderDirectory))
            {
                LicenseState.LatestFolderDirectory = "";
            }
            if (LicenseState.LatestFolderDirectory.Length == 0)
            {
                LicenseState.LatestFolderDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            LicenseState.LatestProjectDirectory = Properties.Settings.Default.LatestProjectDirectory;
            if (!Directory.Exists(LicenseState.LatestProjectDirectory))
            {
                LicenseState.LatestProjectDirectory = "";
            }
            if (LicenseState.LatestProjectDirectory.Length == 0)
            {
                LicenseState.LatestProjectDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // Saved geometry is applied only when both width and height are nonzero, so a size
            // never saved (0 by 0) leaves the designer defaults in place.
            if (Properties.Settings.Default.MainSize.Width != 0)
            {
                if (Properties.Settings.Default.MainSize.Height != 0)
                {
                    this.WindowState = Properties.Settings.Default.MainState;
                    // A saved Minimized state is turned into Normal so the window does not open
                    // minimized.
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.WindowState = FormWindowState.Normal;
                    }
                    this.Location = Properties.Settings.Default.MainLocation;
                    this.Size = Properties.Settings.Default.MainSize;
                }
            }
            // The workspace file path is the Personal folder, a separator, WorkspaceName and a
            // suffix taken from the string table.
            LicenseState.WorkspaceFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The directory separator is added only when the path does not already end with
            // it, so it never appears twice.
            if (LicenseState.WorkspaceFile.Substring(LicenseState.WorkspaceFile.Length - 1, 1) != @"\")
            {
                LicenseState.WorkspaceFile = LicenseState.WorkspaceFile + @"\";
            }
            LicenseState.WorkspaceFile = LicenseState.WorkspaceFile + LicenseState.WorkspaceName + QueryStrings.StringTable.Get(24512);

            //载入工作区

            workspaceManager.TargetControl = this;
            workspaceManager.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
            // The saved layout is applied only when LoadWorkspace reports success; otherwise the
            // form keeps its designer layout.
            if (workspaceManager.LoadWorkspace(LicenseState.WorkspaceName, LicenseState.WorkspaceFile, true))
            {
                workspaceManager.ApplyWorkspace(LicenseState.WorkspaceName);
            }

            //打开默认方案
            if (LicenseState.StartupFilePath.Length > 4)
            {
                // IsTempProject is cleared before the project is opened.
                LicenseState.IsTempProject = false;
                DoOpenProject(LicenseState.StartupFilePath);
            }
            else
            {
                DoNewProject(true);
            }

            //验证并注册
            fileView.ClearSorting();
            propertyGrid.Focus();
            scanWorker.RunWorkerAsync();
            LicenseState.LoadLicense();
            // With no licence file, IsLicensed is first set by comparing LicenseCode with a
            // string-table value, then forced false if LicenseKey has fewer than 16 characters.
            // checkWorker is started only when both tests pass.
            if (!LicenseState.IsLicenseFileFound)
            {
                if (LicenseState.LicenseCode == QueryStrings.StringTable.Get(24524))
                {
                    LicenseState.IsLicensed = true;
                }
                else
                {
                    LicenseState.IsLicensed = false;
                }
                if (LicenseState.LicenseKey.Length < 16)
                {
                    LicenseState.IsLicensed = false;
                }
                if (LicenseState.IsLicensed)
                {
                    checkWorker.RunWorkerAsync();
                }
            }

            //显示组件或提示
            if (LicenseState.HardwareId == LicenseService.KeyGenerator.GetMachineCode(true, true, false, false))
            {
                LicenseState.IsLicensed = true;
            }
            else
            {
                LicenseState.IsLicensed = false;
                if (LicenseState.IsLicenseFileFound)
                {
                    LicenseService.KeyGenerator.UpdateRegistration(false);
                }
            }

            // All groups are enabled first, so the expired-trial branch below is the only place
            // that turns them off again.
            SetRibbonGroupsEnabled(true);
            if (LicenseState.IsLicensed)
            {
                activateItem.Visibility = BarItemVisibility.Never;
                statusItem.Visibility = BarItemVisibility.Never;
            }
            else
            {
                int intTrialDays = LicenseService.KeyGenerator.GetTrialDays();
                int intUsedDays = LicenseService.KeyGenerator.GetDaysUsed();
                // UsageCount is the trial days minus the days already used.
                LicenseState.UsageCount = intTrialDays - intUsedDays;

                string strDays = "";
                // intOut is one more than UsageCount. With 30 trial days and 30 used, intOut is 1:
                // the singular suffix is shown and the groups stay enabled. With 31 used, intOut
                // is 0: the expired text is shown and the groups are disabled. With 25 used,
                // intOut is 6 and the plural suffix is used.
                int intOut = LicenseState.UsageCount + 1;
                if (intOut > 0)
                {
                    if (intOut > 1)
                    {
                        strDays = intOut.ToString() + QueryStrings.StringTable.Get(24534);
                    }
                    else
                    {
                        strDays = intOut.ToString() + QueryStrings.StringTable.Get(24560);
                    }
                }
                else
                {
                    strDays = QueryStrings.StringTable.Get(24584);
                }
                statusItem.Caption = QueryStrings.StringTable.Get(24604) + strDays;
                activateItem.Visibility = BarItemVisibility.Always;
                statusItem.Visibility = BarItemVisibility.Always;
                // The same intOut threshold decides whether to lock the ribbon or to schedule the
                // trial tip, so a locked ribbon and the tip never occur together.
                if (intOut <= 0)
                {
                    SetRibbonGroupsEnabled(false);
                    statusItem.Caption += QueryStrings.StringTable.Get(24650);
                }
                else
                {
                    // The trial tip appears two seconds after load rather than during it.
                    // ShowTrialTip stops the timer on its first tick.
                    trialTimer = new Timer();
                    trialTimer.Interval = 2000;
                    trialTimer.Tick += ShowTrialTip;
                    trialTimer.Start();
                }

            }

            //清屏
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseDefaultSplashScreen();

        }

        /// <summary>
        /// The timer is stopped before the modal dialog opens. ShowDialog keeps pumping messages,
        /// so a running timer would tick again and open further tip windows.
        /// </summary>
        private void ShowTrialTip(object sender, EventArgs e)
        {
            trialTimer.Stop();
            Form objForm = new frmTrialTip();
            objForm.Owner = this;
            objForm.ShowDialog();

        }
        /// <summary>
        /// Switches the four ribbon groups together. It is called with true during load and with
        /// false when the trial has run out.
        /// </summary>
        private void SetRibbonGroupsEnabled(bool enabled)
        {
            fileGroup.Enabled = enabled;
            folderGroup.Enabled = enabled;
            projectGroup.Enabled = enabled;
            toolsGroup.Enabled = enabled;

        }


        /// <summary>
        /// Edits the file grid's column menu as it opens: grouping, group box and filter editor
        /// items are hidden, and the column customization item takes iconButton's image. Other
        /// items are left unchanged.
        /// </summary>
        private void HideGridMenuItems(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Returns when the view supplies no menu, since there are no items to edit.
            if (e.Menu == null)
            {
                return;
            }
            for (int i = 0, loopTo = e.Menu.Items.Count - 1; i <= loopTo; i++)
            {
                // Each menu item's Tag is read as its GridStringId, and that ID decides which case
                // applies.
                var itemId = (DevExpress.XtraGrid.Localization.GridStringId)e.Menu.Items[i].Tag;
                switch (itemId)
                {
                    case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnGroup:
                    case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnGroupBox:
                    case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnFilterEditor:
                        {
                            if (e.Menu.Items[i] is object)
                            {
                                e.Menu.Hide(itemId);
                            }

                            break;
                        }
                    case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization:
                        {
                            e.Menu.Items[i].ImageOptions.Image = iconButton.ImageOptions.Image;
                            break;
                        }
                }
            }

        }


        /// <summary>
        /// When the FileSizeString column is sorted, the comparison uses the FileSize value of the
        /// two source rows instead of the displayed column. Any other column keeps the grid's
        /// default order because Handled stays false.
        /// </summary>
        private void HandleCustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            var objGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (objGridView == null)
            {
                return;
            }
            if (e.Column.FieldName == nameof(BatchRename.Items.RenameItem.FileSizeString))
            {
                try
                {
                    object v1 = objGridView.GetListSourceRowCellValue(e.ListSourceRowIndex1, nameof(BatchRename.Items.RenameItem.FileSize));
                    object v2 = objGridView.GetListSourceRowCellValue(e.ListSourceRowIndex2, nameof(BatchRename.Items.RenameItem.FileSize));
                    e.Handled = true;
                    // Comparer.Default compares the two boxed sizes through IComparable. This
                    // gives numeric order, so 9 sorts before 10.
                    e.Result = System.Collections.Comparer.Default.Compare(v1, v2);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Every completed sort rebuilds the rename preview after the row order changes.
        /// </summary>
        private void HandleEndSorting(object sender, EventArgs e)
        {
            RefreshRenamePreview();
        }


        private void BlockPopupMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            e.Allow = false;
        }

        private void ExitApplication(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Does a linear, case-insensitive match on ItemPath by lowercasing both sides, stopping at
        /// the first hit. "C:\A.txt" and "c:\a.TXT" count as the same path.
        /// </summary>
        private bool IsItemPathAdded(string path)
        {
            bool bolFound = false;
            int intOut = renameItems.Count;
            for (int i = 0, loopTo = intOut - 1; i <= loopTo; i++)
            {
                if (renameItems[i].ItemPath.ToLower() == path.ToLower())
                {
                    bolFound = true;
                    break;
                }
            }

            return bolFound;
        }

        /// <summary>
        /// Adds the chosen files as File items, skips paths already in the list, then selects the
        /// new rows and refreshes the captions and preview.
        /// </summary>
        private void AddFiles(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (var objFile = new OpenFileDialog())
            {
                objFile.InitialDirectory = LicenseState.LatestFileDirectory;
                objFile.Title = QueryStrings.StringTable.Get(24822);
                objFile.Multiselect = true;
                if (objFile.ShowDialog() == DialogResult.OK)
                {
                    int intFileCount = objFile.FileNames.GetLength(0);
                    int intAddCount = 0;
                    int max_id = 0;
                    // The wait cursor is set and DoEvents called so the cursor change shows before
                    // the loop runs.
                    Application.UseWaitCursor = true;
                    Application.DoEvents();
                    for (int i = 0, loopTo = intFileCount - 1; i <= loopTo; i++)
                    {
                        // Duplicates are skipped without a message and are not counted in
                        // intAddCount.
                        if (!IsItemPathAdded(objFile.FileNames[i]))
                        {
                            // The maximum ID is recomputed over the whole list for each new item,
                            // so new IDs are consecutive. If the list's maximum is 7, three new
                            // files get 8, 9 and 10. max_id ends at 9, which is why intMaxId below
                            // is max_id + 1.
                            max_id = 0;
                            if (renameItems.Count > 0)
                            {
                                max_id = renameItems.Max(n => n.ItemID);
                            }
                            var objItem = new RenameItem();
                            objItem.ItemID = max_id + 1;
                            objItem.ItemType = ItemTypes.File;
                            objItem.ItemName = Path.GetFileName(objFile.FileNames[i]);
                            objItem.ItemDirectory = Path.GetDirectoryName(objFile.FileNames[i]);
                            objItem.ItemPath = objFile.FileNames[i];
                            objItem.ItemNewName = objItem.ItemName;
                            // When originals are not modified, files go to OutputFolder. Otherwise
                            // they stay in their own directory.
                            if (LicenseState.ModifyOriginalFiles == false && objItem.ItemType == ItemTypes.File)
                            {
                                objItem.ItemDestinationDirectory = LicenseState.OutputFolder;
                            }
                            else
                            {
                                objItem.ItemDestinationDirectory = objItem.ItemDirectory;
                            }
                            var objFileInfo = new FileInfo(objFile.FileNames[i]);
                            // The size is stored in KiB, rounded up: 0 bytes gives 0, 1 byte gives
                            // 1, 1024 gives 1 and 1025 gives 2.
                            objItem.FileSize = objFileInfo.Length % 1024L == 0L ? objFileInfo.Length / 1024L : objFileInfo.Length / 1024L + 1L;
                            objItem.DateCreated = objFileInfo.CreationTime;
                            objItem.DateModified = objFileInfo.LastWriteTime;
                            renameItems.Add(objItem);
                            intAddCount = intAddCount + 1;
                        }
                    }

                    Application.UseWaitCursor = false;
                    Application.DoEvents();
                    if (intAddCount > 0)
                    {
                        fileGrid.RefreshDataSource();
                        int intRowCount = fileView.RowCount;
                        int intMaxId = max_id + 1;
                        // Continuing the example: intMaxId is 10 and min_id is 10 - 3 + 1 = 8, so
                        // rows with IDs 8 to 10 get selected.
                        int min_id = intMaxId - intAddCount + 1;
                        for (int i = 0, loopTo1 = intRowCount - 1; i <= loopTo1; i++)
                        {
                            // Rows are matched by ItemID because view row indexes follow the
                            // grid's current order, not positions in renameItems.
                            int intRowId = int.Parse(fileView.GetRowCellValue(i, nameof(BatchRename.Items.RenameItem.ItemID)).ToString());
                            if (intRowId >= min_id & intRowId <= intMaxId)
                            {
                                // The flag is raised only for each programmatic SelectRow, so code
                                // that checks suppressSelectionEvents can tell these selections
                                // from the user's.
                                suppressSelectionEvents = true;
                                fileView.SelectRow(i);
                                suppressSelectionEvents = false;
                            }
                        }

                        UpdateStatusCaptions();
                        RefreshRenamePreview();
                        renameButton.Enabled = true;
                    }

                    // The directory of the first chosen file is remembered, even when every file
                    // was a duplicate.
                    LicenseState.LatestFileDirectory = Path.GetDirectoryName(objFile.FileNames[0]);
                }
            }
        }

        private void AddFolderItems(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog is modal and disposed by using. Captions are updated after it closes,
            // whatever it added.
            using (var addFolders = new frmAddFolders()) addFolders.ShowDialog(this);
            UpdateStatusCaptions();

        }

        /// <summary>
        /// Rebuilds the total and selected captions from fileView. A count above 1 takes one
        /// suffix, and 0 or 1 takes the other.
        /// </summary>
        private void UpdateStatusCaptions()
        {
            int row_Count = fileView.RowCount;
            totalStatus.Caption = row_Count.ToString() + (row_Count > 1 ? QueryStrings.StringTable.Get(24902) : QueryStrings.StringTable.Get(24886)) + QueryStrings.StringTable.Get(24920);
            row_Count = fileView.SelectedRowsCount;
            selectedStatus.Caption = row_Count.ToString() + (row_Count > 1 ? QueryStrings.StringTable.Get(24902) : QueryStrings.StringTable.Get(24886)) + QueryStrings.StringTable.Get(24934);

        }

        /// <summary>
        /// Works in two modes. Without subfolders it adds strPath itself as one Folder item. With
        /// subfolders it adds only the immediate subdirectories of strPath, and strPath itself is
        /// not added.
        /// </summary>
        public void DoAddFolders(string strPath, bool bolAddSubfolders)
        {
            //添加顶层文件夹
            if (!bolAddSubfolders && (IsItemPathAdded(strPath) == false))
            {
                int max_id = 0;
                if (renameItems.Count > 0)
                {
                    max_id = renameItems.Max(n => n.ItemID);
                }
                var objItem = new RenameItem();
                objItem.ItemID = max_id + 1;
                objItem.ItemType = ItemTypes.Folder;
                objItem.FileSize = 0L;
                objItem.ItemName = Path.GetFileName(strPath);
                objItem.ItemDirectory = Path.GetDirectoryName(strPath);
                objItem.ItemPath = strPath;
                objItem.ItemNewName = objItem.ItemName;
                // Folder items always use their parent directory as the destination, so
                // OutputFolder never applies to them.
                objItem.ItemDestinationDirectory = objItem.ItemDirectory;
                var objDirectory = new DirectoryInfo(strPath);
                objItem.DateCreated = objDirectory.CreationTime;
                objItem.DateModified = objDirectory.LastWriteTime;
                renameItems.Add(objItem);

                // Only one row is new here, so the loop selects the row with that ID and stops.
                fileGrid.RefreshDataSource();
                int intRowCount = fileView.RowCount;
                int intMaxId = max_id + 1;
                for (int i = 0, loopTo = intRowCount - 1; i <= loopTo; i++)
                {
                    if (int.Parse(fileView.GetRowCellValue(i, nameof(BatchRename.Items.RenameItem.ItemID)).ToString()) == intMaxId)
                    {
                        suppressSelectionEvents = true;
                        fileView.SelectRow(i);
                        suppressSelectionEvents = false;
                        break;
                    }
                }

                RefreshRenamePreview();
                renameButton.Enabled = true;
            }

            if (bolAddSubfolders)
            {
                var objDirectory = new DirectoryInfo(strPath);
                // GetDirectories with no search option returns only the top level, so nested
                // subfolders are not added.
                var SubDirectorys = objDirectory.GetDirectories();
                int intAddCount = 0;
                int max_id = 0;
                foreach (var objSub in SubDirectorys)
                {
                    if (!IsItemPathAdded(objSub.FullName))
                    {
                        max_id = 0;
                        if (renameItems.Count > 0)
                        {
                            max_id = renameItems.Max(n => n.ItemID);
                        }
                        var objItem = new RenameItem();
                        objItem.ItemID = max_id + 1;
                        objItem.ItemType = ItemTypes.Folder;
                        objItem.FileSize = 0L;
                        objItem.ItemName = Path.GetFileName(objSub.FullName);
                        // ItemDirectory takes strPath exactly as passed, rather than a value
                        // derived from the subfolder.
                        objItem.ItemDirectory = strPath;
                        objItem.ItemPath = objSub.FullName;
                        objItem.ItemNewName = objItem.ItemName;
                        objItem.ItemDestinationDirectory = objItem.ItemDirectory;
                        objDirectory = new DirectoryInfo(objSub.FullName);
                        objItem.DateCreated = objDirectory.CreationTime;
                        objItem.DateModified = objDirectory.LastWriteTime;
                        renameItems.Add(objItem);
                        intAddCount = intAddCount + 1;
                    }
                }
                if (intAddCount > 0)
                {
                    fileGrid.RefreshDataSource();
                    int intRowCount = fileView.RowCount;
                    // The new rows are selected with the same consecutive ID range used in
                    // AddFiles.
                    int intMaxId = max_id + 1;
                    int min_id = intMaxId - intAddCount + 1;
                    for (int i = 0, loopTo1 = intRowCount - 1; i <= loopTo1; i++)
                    {
                        int intRowId = int.Parse(fileView.GetRowCellValue(i, nameof(BatchRename.Items.RenameItem.ItemID)).ToString());
                        if (intRowId >= min_id & intRowId <= intMaxId)
                        {
                            suppressSelectionEvents = true;
                            fileView.SelectRow(i);
                            suppressSelectionEvents = false;
                        }
                    }

                    RefreshRenamePreview();
                    renameButton.Enabled = true;
                }

            }

        }
    

        /// <summary>
        /// Does nothing when no rows are selected. Otherwise it asks for confirmation, deletes the
        /// selected rows through the view with selection events suppressed, and then refreshes the
        /// captions and preview.
        /// </summary>
        private void RemoveSelectedItems(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (fileView.SelectedRowsCount == 0)
            {
                return;
            }
            if (MessageBox.Show(QueryStrings.StringTable.Get(24954), LicenseState.DefaultLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                suppressSelectionEvents = true;
                fileView.DeleteSelectedRows();
                suppressSelectionEvents = false;
                UpdateStatusCaptions();
                RefreshRenamePreview();
            }

        }

        /// <summary>
        /// Returns at once on an empty list. After confirmation it clears renameItems with the flag
        /// raised and calls RefreshDataSource so the grid shows the empty list before the captions
        /// are recounted.
        /// </summary>
        private void ClearAllItems(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (renameItems.Count == 0)
            {
                return;
            }
            if (MessageBox.Show(QueryStrings.StringTable.Get(25042), LicenseState.DefaultLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                suppressSelectionEvents = true;
                renameItems.Clear();
                suppressSelectionEvents = false;
                fileGrid.RefreshDataSource();

                UpdateStatusCaptions();
            }
        }

    }
}
