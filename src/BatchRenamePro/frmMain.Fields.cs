/*
 * Holds the main window's state: the ribbon, grids, layout and status items, the list of rename
 * items, and the project's steps. Each step is held twice. It appears once in orderedTasks, whose
 * order follows the step grid's rows, and once in the list for its kind, where it is found by
 * TaskID. The combo handlers index orderedTasks by the grid's focused row and then update the
 * matching per-kind record, so the two must stay in step. Two small classes carry an item ID into
 * a predicate for List.FindIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BatchRenamePro
{
    /// <summary>The fields of the main window: its designer items, the step lists and the start-up workers.</summary>
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private IContainer components;
    /// <summary>
    /// None of these designer fields has an initializer, so each is null until assigned. The
    /// constructor's only step is InitializeComponent.
    /// </summary>
    private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
    private DevExpress.XtraBars.Ribbon.ApplicationMenu RibbonApplicationMenu;
    private DevExpress.XtraBars.BarButtonItem bbiOutputlog;
    private DevExpress.XtraBars.BarButtonItem bbiNew;
    private DevExpress.XtraBars.BarButtonItem bbiSetting;
    private DevExpress.XtraBars.BarButtonItem bbiHelp;
    private DevExpress.XtraBars.BarButtonItem bbiExit;
    private DevExpress.XtraBars.PopupMenu popupMenu1;
    private DevExpress.XtraBars.BarButtonItem bbiInverseSelectAllSelection;
    private DevExpress.XtraBars.BarButtonItem bbiSetFilter;
    private DevExpress.XtraBars.BarButtonItem bbiRefreshDirctory;
    private DevExpress.XtraBars.BarButtonItem bbiClearFilters;
    private DevExpress.XtraBars.BarButtonItem bbiNewDirectory;
    private DevExpress.XtraBars.BarButtonItem bbiSelectall;
    private DevExpress.XtraBars.BarButtonItem bbiCheckAllSelected;
    private DevExpress.XtraBars.BarButtonItem bbiRowUnChecked;
    private DevExpress.XtraBars.BarButtonItem bbiInverseSelectAll;
    private DevExpress.XtraBars.BarButtonItem removeButton;
    private DevExpress.XtraBars.BarButtonItem bbiOpenFile;
    private DevExpress.XtraBars.BarButtonItem bbiRefreshImageList;
    private DevExpress.XtraBars.BarButtonItem renameButton;
    private DevExpress.XtraBars.BarButtonItem editButton;
    private DevExpress.XtraBars.BarButtonItem duplicateButton;
    private DevExpress.XtraBars.BarButtonItem deleteButton;
    private DevExpress.XtraBars.BarButtonItem clearButton;
    private DevExpress.XtraBars.BarButtonItem bbiBlank;
    private DevExpress.XtraBars.BarButtonItem bbiClearRecycleBin;
    private DevExpress.XtraBars.BarButtonItem bbiUncheckAllSelection;
    private DevExpress.XtraBars.BarButtonItem bbiFileCommand2;
    private DevExpress.XtraBars.BarStaticItem totalStatus;
    private DevExpress.XtraBars.BarStaticItem statusItem;
    private DevExpress.XtraBars.BarButtonItem bbiRowChecked;
    private DevExpress.XtraBars.BarButtonItem bbiCheckSelection;
    private DevExpress.XtraBars.BarButtonItem barbtnInverseCheckSelected;
    private DevExpress.XtraBars.BarButtonItem bbiUndo;
    private DevExpress.XtraBars.BarButtonItem bbiAbout;
    private DevExpress.XtraBars.BarEditItem pk_Edited;
    private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
    private DevExpress.XtraBars.BarEditItem destinationDirectoryEdit;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtqonEdit2;
    private DevExpress.XtraBars.BarButtonItem bbiClearSorting;
    private DevExpress.XtraBars.BarButtonItem bbiSupport;
    private DevExpress.XtraBars.BarButtonItem bbiShowHelp;
    private DevExpress.XtraBars.BarButtonItem bbiWebsite;
    private DevExpress.XtraBars.BarButtonItem linkItem;
    private DevExpress.XtraBars.BarButtonItem bbiHelpLink;
    private DevExpress.XtraBars.BarButtonItem iconButton;
    private DevExpress.XtraBars.BarButtonItem activateItem;
    private DevExpress.XtraBars.BarStaticItem selectedStatus;
    private DevExpress.XtraBars.Ribbon.RibbonPage rpgHome;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup projectGroup;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup toolsGroup;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileGroup;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup folderGroup;
    private DevExpress.XtraBars.Ribbon.RibbonPage rpgSrceenShotDelete;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgTestScreenShot;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
    private DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit repositoryItemBreadCrumbEdit2;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryButtonEdit2;
    private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
    private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup3;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
    private DevExpress.XtraBars.Ribbon.RibbonStatusBar barStatus;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    /// <summary>
    /// This is the step grid. The combo handlers use its FocusedRowHandle directly as an index into
    /// orderedTasks, and call RefreshDataSource after changing a step's target.
    /// </summary>
    private DevExpress.XtraGrid.GridControl taskGrid;
    private DevExpress.XtraGrid.Views.Grid.GridView taskView;
    private DevExpress.XtraGrid.Columns.GridColumn ImageType;
    private DevExpress.XtraGrid.Columns.GridColumn colIcon;
    private DevExpress.XtraGrid.Columns.GridColumn Count;
    private DevExpress.XtraGrid.Columns.GridColumn Size_Str;
    private DevExpress.XtraGrid.Columns.GridColumn TaskDetail;
    private DevExpress.XtraGrid.Columns.GridColumn TaskInfo;
    private DevExpress.XtraVerticalGrid.PropertyDescriptionControl descriptionGridControl;
    private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGrid;
    private DevExpress.XtraGrid.GridControl fileGrid;
    private DevExpress.XtraGrid.Views.Grid.GridView fileView;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_CKL_CheckLamp;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_Id;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_ImageType;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_FileName;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_MatchRuleFileName;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_LastRelated_FileName;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_FileLength;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_E_FileLastModifyTime;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_FileLength_Str;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_E_FileCreateTime;
    private DevExpress.XtraGrid.Columns.GridColumn DOR_Extra;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem item2;
    private DevExpress.XtraLayout.LayoutControlItem item3;
    private DevExpress.XtraLayout.LayoutControlItem item0;
    private DevExpress.XtraLayout.LayoutControlItem item1;
    private DevExpress.XtraLayout.SplitterItem splitterItem1;
    private DevExpress.XtraLayout.SplitterItem splitterItem2;
    private DevExpress.XtraLayout.SplitterItem splitterItem3;
    private DevExpress.XtraBars.PopupMenu gridPopupMenu;
    private DevExpress.Utils.WorkspaceManager workspaceManager;

        /// <summary>
        /// ItemIdMatcher and ItemIdFilter test entries of this type by ItemID rather than by
        /// position.
        /// </summary>
        private readonly List<BatchRename.Items.RenameItem> renameItems = new List<BatchRename.Items.RenameItem>();
        /// <summary>
        /// Every step, in run order. The focused row of taskView is used as an index into this
        /// list, so it must hold the steps in the grid's row order. Each entry's TaskID is the key
        /// into the per-kind lists below. Example: focused row 2 gives orderedTasks[2], and that
        /// entry's TaskID then finds the step's settings.
        /// </summary>
        private readonly List<Tasks.TaskRecord> orderedTasks = new List<Tasks.TaskRecord>();
        /// <summary>
        /// There is one list per kind of step, each holding that kind's own settings. A step's
        /// TargetType is kept both here and in orderedTasks, and the target combo handlers write
        /// both. The fields are readonly, so the contents change but the list objects are never
        /// replaced.
        /// </summary>
        private readonly List<AddPrefixTasks.TaskRecord> addPrefixTasks = new List<AddPrefixTasks.TaskRecord>();
        private readonly List<AddSuffixTasks.TaskRecord> addSuffixTasks = new List<AddSuffixTasks.TaskRecord>();
        private readonly List<RemovePrefixTasks.RenameTask> removePrefixTasks = new List<RemovePrefixTasks.RenameTask>();
        private readonly List<RemoveSuffixTasks.TaskRecord> removeSuffixTasks = new List<RemoveSuffixTasks.TaskRecord>();
        private readonly List<BatchRenameTasks2.RenameTask> replaceTasks = new List<BatchRenameTasks2.RenameTask>();
        private readonly List<RemoveTasks.TaskRecord> removeTasks = new List<RemoveTasks.TaskRecord>();
        private readonly List<ChangeCaseTasks.RenameTask> changeCaseTasks = new List<ChangeCaseTasks.RenameTask>();
        private readonly List<BatchRenameTasks.TaskRecord> extensionTasks = new List<BatchRenameTasks.TaskRecord>();
        private readonly List<AddNumericalOrderTasks.RenameTaskRecord> numberingTasks = new List<AddNumericalOrderTasks.RenameTaskRecord>();

        private bool suppressSelectionEvents;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread. It has no initializer and
        /// stays null until assigned.
        /// </summary>
        private Timer trialTimer;
        /// <summary>
        /// Both workers are created with the form. A BackgroundWorker runs DoWork on a pool thread.
        /// When started from the UI thread, it raises ProgressChanged and RunWorkerCompleted back
        /// on that thread, so only those handlers may touch the controls.
        /// </summary>
        private readonly BackgroundWorker scanWorker = new BackgroundWorker();
        private readonly BackgroundWorker checkWorker = new BackgroundWorker();

        /// <summary>
        /// Field initializers, including every list above and the two workers, run before this
        /// body, so they already exist when InitializeComponent runs.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }
    }

    /// <summary>Finds the item with a given ID, for List.FindIndex.</summary>
    internal class ItemIdMatcher
    {
        /// <summary>
        /// This field is read on every call, so changing it between searches changes what matches.
        /// </summary>
        public int TargetItemId;
        /// <summary>
        /// Fits Predicate&lt;RenameItem&gt;. For items with IDs [3, 7, 9] and TargetItemId 7,
        /// FindIndex returns 1; it returns -1 when no item has the ID.
        /// </summary>
        public bool MatchesItemId(BatchRename.Items.RenameItem item) => item.ItemID == TargetItemId;
    }

    /// <summary>Finds the item with a given ID, for List.FindIndex.</summary>
    internal class ItemIdFilter
    {
        public int ExpectedItemId;
        /// <summary>
        /// Works the same as ItemIdMatcher.MatchesItemId under other names. With duplicate IDs,
        /// FindIndex stops at the first match.
        /// </summary>
        public bool MatchesExpectedItemId(BatchRename.Items.RenameItem item) => item.ItemID == ExpectedItemId;
    }
}
