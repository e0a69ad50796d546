using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Media;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.Utils.Menu;
using DevExpress.Data;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Principal;
namespace BatchRenamePro
{
public partial class frmMain :  DevExpress.XtraBars.Ribbon.RibbonForm
{
private void InitializeComponent ( )
{
    this.components = new System.ComponentModel.Container();
    DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem6 = new DevExpress.Utils.ToolTipSeparatorItem();
    DevExpress.Utils.ToolTipTitleItem toolTipFooterItem6 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
    DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
    DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
    DevExpress.Utils.Animation.PushTransition pushTransition1 = new DevExpress.Utils.Animation.PushTransition();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
    ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
    RibbonApplicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
    bbiOutputlog = new DevExpress.XtraBars.BarButtonItem();
    bbiNew = new DevExpress.XtraBars.BarButtonItem();
    bbiSetting = new DevExpress.XtraBars.BarButtonItem();
    bbiHelp = new DevExpress.XtraBars.BarButtonItem();
    bbiExit = new DevExpress.XtraBars.BarButtonItem();
    popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
    bbiInverseSelectAllSelection = new DevExpress.XtraBars.BarButtonItem();
    bbiSetFilter = new DevExpress.XtraBars.BarButtonItem();
    bbiRefreshDirctory = new DevExpress.XtraBars.BarButtonItem();
    bbiClearFilters = new DevExpress.XtraBars.BarButtonItem();
    bbiNewDirectory = new DevExpress.XtraBars.BarButtonItem();
    bbiSelectall = new DevExpress.XtraBars.BarButtonItem();
    bbiCheckAllSelected = new DevExpress.XtraBars.BarButtonItem();
    bbiRowUnChecked = new DevExpress.XtraBars.BarButtonItem();
    bbiInverseSelectAll = new DevExpress.XtraBars.BarButtonItem();
    removeButton = new DevExpress.XtraBars.BarButtonItem();
    bbiOpenFile = new DevExpress.XtraBars.BarButtonItem();
    bbiRefreshImageList = new DevExpress.XtraBars.BarButtonItem();
    renameButton = new DevExpress.XtraBars.BarButtonItem();
    editButton = new DevExpress.XtraBars.BarButtonItem();
    duplicateButton = new DevExpress.XtraBars.BarButtonItem();
    deleteButton = new DevExpress.XtraBars.BarButtonItem();
    clearButton = new DevExpress.XtraBars.BarButtonItem();
    bbiBlank = new DevExpress.XtraBars.BarButtonItem();
    bbiClearRecycleBin = new DevExpress.XtraBars.BarButtonItem();
    bbiUncheckAllSelection = new DevExpress.XtraBars.BarButtonItem();
    bbiFileCommand2 = new DevExpress.XtraBars.BarButtonItem();
    totalStatus = new DevExpress.XtraBars.BarStaticItem();
    statusItem = new DevExpress.XtraBars.BarStaticItem();
    bbiRowChecked = new DevExpress.XtraBars.BarButtonItem();
    bbiCheckSelection = new DevExpress.XtraBars.BarButtonItem();
    barbtnInverseCheckSelected = new DevExpress.XtraBars.BarButtonItem();
    bbiUndo = new DevExpress.XtraBars.BarButtonItem();
    bbiAbout = new DevExpress.XtraBars.BarButtonItem();
    pk_Edited = new DevExpress.XtraBars.BarEditItem();
    repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
    destinationDirectoryEdit = new DevExpress.XtraBars.BarEditItem();
    repositoryItemButtqonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
    bbiClearSorting = new DevExpress.XtraBars.BarButtonItem();
    bbiSupport = new DevExpress.XtraBars.BarButtonItem();
    bbiShowHelp = new DevExpress.XtraBars.BarButtonItem();
    bbiWebsite = new DevExpress.XtraBars.BarButtonItem();
    linkItem = new DevExpress.XtraBars.BarButtonItem();
    bbiHelpLink = new DevExpress.XtraBars.BarButtonItem();
    iconButton = new DevExpress.XtraBars.BarButtonItem();
    activateItem = new DevExpress.XtraBars.BarButtonItem();
    selectedStatus = new DevExpress.XtraBars.BarStaticItem();
    rpgHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
    projectGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
    toolsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
    fileGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
    folderGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
    rpgSrceenShotDelete = new DevExpress.XtraBars.Ribbon.RibbonPage();
    ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
    ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
    rpgTestScreenShot = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
    repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
    repositoryItemBreadCrumbEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit();
    repositoryButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
    repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
    repositoryItemRadioGroup3 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
    repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
    repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
    barStatus = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
    layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
    taskGrid = new DevExpress.XtraGrid.GridControl();
    taskView = new DevExpress.XtraGrid.Views.Grid.GridView();
    ImageType = new DevExpress.XtraGrid.Columns.GridColumn();
    colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
    Count = new DevExpress.XtraGrid.Columns.GridColumn();
    Size_Str = new DevExpress.XtraGrid.Columns.GridColumn();
    TaskDetail = new DevExpress.XtraGrid.Columns.GridColumn();
    TaskInfo = new DevExpress.XtraGrid.Columns.GridColumn();
    descriptionGridControl = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
    propertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
    fileGrid = new DevExpress.XtraGrid.GridControl();
    fileView = new DevExpress.XtraGrid.Views.Grid.GridView();
    DOR_CKL_CheckLamp = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_Id = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_ImageType = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_FileName = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_MatchRuleFileName = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_LastRelated_FileName = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_FileLength = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_E_FileLastModifyTime = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_FileLength_Str = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_E_FileCreateTime = new DevExpress.XtraGrid.Columns.GridColumn();
    DOR_Extra = new DevExpress.XtraGrid.Columns.GridColumn();
    layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
    item2 = new DevExpress.XtraLayout.LayoutControlItem();
    item3 = new DevExpress.XtraLayout.LayoutControlItem();
    item0 = new DevExpress.XtraLayout.LayoutControlItem();
    item1 = new DevExpress.XtraLayout.LayoutControlItem();
    splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
    splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
    splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
    gridPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
    workspaceManager = new DevExpress.Utils.WorkspaceManager(this.components);
    ((System.ComponentModel.ISupportInitialize)(ribbonControl)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(RibbonApplicationMenu)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemRadioGroup2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemButtqonEdit2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemBreadCrumbEdit2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryButtonEdit2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemRadioGroup1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemRadioGroup3)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit4)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
    layoutControl1.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(taskGrid)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(taskView)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(propertyGrid)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(fileGrid)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(fileView)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(item2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(item3)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(item0)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(item1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(splitterItem2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(splitterItem3)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(gridPopupMenu)).BeginInit();
    this.SuspendLayout();
    // 
    // ribbonControl
    // 
    this.ribbonControl.ApplicationButtonDropDownControl = this.RibbonApplicationMenu;
    this.ribbonControl.ApplicationCaption = "Pabo";
    this.ribbonControl.ExpandCollapseItem.Id = 0;
    this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.bbiNew,
            this.bbiSetting,
            this.bbiHelp,
            this.bbiExit,
            this.removeButton,
            this.bbiOpenFile,
            this.bbiRefreshImageList,
            this.renameButton,
            this.bbiOutputlog,
            this.editButton,
            this.duplicateButton,
            this.deleteButton,
            this.clearButton,
            this.bbiBlank,
            this.bbiClearRecycleBin,
            this.bbiClearFilters,
            this.bbiRefreshDirctory,
            this.bbiNewDirectory,
            this.bbiCheckAllSelected,
            this.bbiSelectall,
            this.bbiRowUnChecked,
            this.bbiInverseSelectAllSelection,
            this.bbiInverseSelectAll,
            this.bbiUncheckAllSelection,
            this.bbiFileCommand2,
            this.bbiSetFilter,
            this.totalStatus,
            this.statusItem,
            this.bbiRowChecked,
            this.bbiCheckSelection,
            this.barbtnInverseCheckSelected,
            this.bbiUndo,
            this.bbiAbout,
            this.pk_Edited,
            this.destinationDirectoryEdit,
            this.bbiClearSorting,
            this.bbiSupport,
            this.bbiShowHelp,
            this.bbiWebsite,
            this.linkItem,
            this.bbiHelpLink,
            this.iconButton,
            this.activateItem,
            this.selectedStatus});
    this.ribbonControl.Location = new System.Drawing.Point(0, 0);
    this.ribbonControl.Margin = new System.Windows.Forms.Padding(0);
    this.ribbonControl.MaxItemId = 61;
    this.ribbonControl.Name = "ribbonControl";
    this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpgHome,
            this.rpgSrceenShotDelete});
    this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemBreadCrumbEdit2,
            this.repositoryButtonEdit2,
            this.repositoryItemRadioGroup1,
            this.repositoryItemRadioGroup3,
            this.repositoryItemCheckEdit4,
            this.repositoryItemButtonEdit1,
            this.repositoryItemRadioGroup2,
            this.repositoryItemButtqonEdit2});
    this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
    this.ribbonControl.ShowToolbarCustomizeItem = false;
    this.ribbonControl.Size = new System.Drawing.Size(1356, 147);
    this.ribbonControl.StatusBar = this.barStatus;
    this.ribbonControl.Toolbar.ShowCustomizeItem = false;
    // 
    // RibbonApplicationMenu
    // 
    this.RibbonApplicationMenu.ItemLinks.Add(this.bbiOutputlog, true);
    this.RibbonApplicationMenu.Name = "RibbonApplicationMenu";
    this.RibbonApplicationMenu.Ribbon = this.ribbonControl;
    // 
    // bbiOutputlog
    // 
    this.bbiOutputlog.Caption = "导出日志";
    this.bbiOutputlog.Description = "保存内存中的视频文件记录";
    this.bbiOutputlog.Id = 9;
    this.bbiOutputlog.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.save9_16x16;
    this.bbiOutputlog.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.save9_32x32;
    this.bbiOutputlog.Name = "bbiOutputlog";
    this.bbiOutputlog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExitApplication);
    // 
    // bbiNew
    // 
    this.bbiNew.Caption = QueryStrings.StringTable.GetString(34636);
    this.bbiNew.Id = 1;
    this.bbiNew.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.save_16x16;
    this.bbiNew.Name = "bbiNew";
    toolTipTitleItem1.Text = QueryStrings.StringTable.GetString(34636);
    toolTipItem1.LeftIndent = 6;
    toolTipItem1.Text = QueryStrings.StringTable.GetString(34688);
    superToolTip1.Items.Add(toolTipTitleItem1);
    superToolTip1.Items.Add(toolTipItem1);
    this.bbiNew.SuperTip = superToolTip1;
    this.bbiNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveClick);
    // 
    // bbiSetting
    // 
    this.bbiSetting.Caption = "设置";
    this.bbiSetting.Id = 2;
    this.bbiSetting.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.settings2_16x16;
    this.bbiSetting.Name = "bbiSetting";
    toolTipTitleItem2.Text = "设置";
    toolTipItem2.LeftIndent = 6;
    toolTipItem2.Text = QueryStrings.StringTable.GetString(34788);
    superToolTip2.Items.Add(toolTipTitleItem2);
    superToolTip2.Items.Add(toolTipItem2);
    this.bbiSetting.SuperTip = superToolTip2;
    this.bbiSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenProjectClick);
    // 
    // bbiHelp
    // 
    this.bbiHelp.Caption = "新建软件间";
    this.bbiHelp.Id = 3;
    this.bbiHelp.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.new2_16x16;
    this.bbiHelp.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.new2_32x32;
    this.bbiHelp.Name = "bbiHelp";
    toolTipTitleItem3.Text = "新建软件间";
    toolTipItem3.LeftIndent = 6;
    toolTipItem3.Text = QueryStrings.StringTable.GetString(34906);
    superToolTip3.Items.Add(toolTipTitleItem3);
    superToolTip3.Items.Add(toolTipItem3);
    this.bbiHelp.SuperTip = superToolTip3;
    this.bbiHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RunRenameClick);
    // 
    // bbiExit
    // 
    this.bbiExit.ActAsDropDown = true;
    this.bbiExit.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
    this.bbiExit.Caption = "退出";
    this.bbiExit.DropDownControl = this.popupMenu1;
    this.bbiExit.Id = 4;
    this.bbiExit.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.exit_white;
    this.bbiExit.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.Power_Light2;
    this.bbiExit.Name = "bbiExit";
    toolTipTitleItem4.Text = "退出";
    toolTipItem4.LeftIndent = 6;
    toolTipItem4.Text = QueryStrings.StringTable.GetString(35014);
    superToolTip4.Items.Add(toolTipTitleItem4);
    superToolTip4.Items.Add(toolTipItem4);
    this.bbiExit.SuperTip = superToolTip4;
    // 
    // popupMenu1
    // 
    this.popupMenu1.ItemLinks.Add(this.bbiInverseSelectAllSelection);
    this.popupMenu1.ItemLinks.Add(this.bbiSetFilter);
    this.popupMenu1.ItemLinks.Add(this.bbiRefreshDirctory);
    this.popupMenu1.ItemLinks.Add(this.bbiClearFilters);
    this.popupMenu1.ItemLinks.Add(this.bbiNewDirectory);
    this.popupMenu1.ItemLinks.Add(this.bbiSelectall);
    this.popupMenu1.ItemLinks.Add(this.bbiCheckAllSelected);
    this.popupMenu1.ItemLinks.Add(this.bbiRowUnChecked);
    this.popupMenu1.ItemLinks.Add(this.bbiInverseSelectAll);
    this.popupMenu1.Name = "popupMenu1";
    this.popupMenu1.Ribbon = this.ribbonControl;
    // 
    // bbiInverseSelectAllSelection
    // 
    this.bbiInverseSelectAllSelection.Caption = "反选择";
    this.bbiInverseSelectAllSelection.Id = 29;
    this.bbiInverseSelectAllSelection.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiInverseSelectAllSelection.Name = "bbiInverseSelectAllSelection";
    this.bbiInverseSelectAllSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnReplaceItemClick);
    // 
    // bbiSetFilter
    // 
    this.bbiSetFilter.Caption = "设置过滤";
    this.bbiSetFilter.Id = 33;
    this.bbiSetFilter.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiSetFilter.Name = "bbiSetFilter";
    this.bbiSetFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveItemClick);
    // 
    // bbiRefreshDirctory
    // 
    this.bbiRefreshDirctory.Caption = "刷新目录";
    this.bbiRefreshDirctory.Id = 24;
    this.bbiRefreshDirctory.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiRefreshDirctory.Name = "bbiRefreshDirctory";
    this.bbiRefreshDirctory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnChangeCaseItemClick);
    // 
    // bbiClearFilters
    // 
    this.bbiClearFilters.Caption = "清除过滤";
    this.bbiClearFilters.Id = 23;
    this.bbiClearFilters.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiClearFilters.Name = "bbiClearFilters";
    this.bbiClearFilters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddNumericalOrderItemClick);
    // 
    // bbiNewDirectory
    // 
    this.bbiNewDirectory.Caption = "新建";
    this.bbiNewDirectory.Id = 25;
    this.bbiNewDirectory.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiNewDirectory.Name = "bbiNewDirectory";
    this.bbiNewDirectory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddPrefixItemClick);
    // 
    // bbiSelectall
    // 
    this.bbiSelectall.Caption = "选择全部";
    this.bbiSelectall.Id = 27;
    this.bbiSelectall.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiSelectall.Name = "bbiSelectall";
    this.bbiSelectall.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemovePrefixItemClick);
    // 
    // bbiCheckAllSelected
    // 
    this.bbiCheckAllSelected.Caption = "勾选当前目录全部文件";
    this.bbiCheckAllSelected.Id = 26;
    this.bbiCheckAllSelected.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiCheckAllSelected.Name = "bbiCheckAllSelected";
    this.bbiCheckAllSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddSuffixItemClick);
    // 
    // bbiRowUnChecked
    // 
    this.bbiRowUnChecked.Caption = "取消当前行";
    this.bbiRowUnChecked.Id = 28;
    this.bbiRowUnChecked.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiRowUnChecked.Name = "bbiRowUnChecked";
    this.bbiRowUnChecked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveSuffixItemClick);
    // 
    // bbiInverseSelectAll
    // 
    this.bbiInverseSelectAll.Caption = "反选择";
    this.bbiInverseSelectAll.Id = 30;
    this.bbiInverseSelectAll.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiInverseSelectAll.Name = "bbiInverseSelectAll";
    this.bbiInverseSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnChangeExtensionItemClick);
    // 
    // removeButton
    // 
    this.removeButton.Caption = QueryStrings.StringTable.GetString(35532);
    this.removeButton.Enabled = false;
    this.removeButton.Id = 5;
    this.removeButton.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.delete_16x16;
    this.removeButton.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.delete_32x32;
    this.removeButton.Name = "removeButton";
    toolTipTitleItem5.Text = QueryStrings.StringTable.GetString(35532);
    toolTipItem5.LeftIndent = 6;
    toolTipItem5.Text = QueryStrings.StringTable.GetString(35600);
    superToolTip5.Items.Add(toolTipTitleItem5);
    superToolTip5.Items.Add(toolTipItem5);
    this.removeButton.SuperTip = superToolTip5;
    this.removeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteTaskClick);
    // 
    // bbiOpenFile
    // 
    this.bbiOpenFile.Caption = "打开";
    this.bbiOpenFile.Id = 6;
    this.bbiOpenFile.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.open_16x16;
    this.bbiOpenFile.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.newgroup_32x32;
    this.bbiOpenFile.Name = "bbiOpenFile";
    toolTipTitleItem6.Text = "打开";
    toolTipItem6.LeftIndent = 6;
    toolTipItem6.Text = QueryStrings.StringTable.GetString(35704);
    toolTipFooterItem6.LeftIndent = 6;
    toolTipFooterItem6.Text = QueryStrings.StringTable.GetString(35744);
    superToolTip6.Items.Add(toolTipTitleItem6);
    superToolTip6.Items.Add(toolTipItem6);
    superToolTip6.Items.Add(toolTipSeparatorItem6);
    superToolTip6.Items.Add(toolTipFooterItem6);
    this.bbiOpenFile.SuperTip = superToolTip6;
    this.bbiOpenFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddFiles);
    // 
    // bbiRefreshImageList
    // 
    this.bbiRefreshImageList.Caption = "刷新";
    this.bbiRefreshImageList.Id = 7;
    this.bbiRefreshImageList.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.refresh2_16x16;
    this.bbiRefreshImageList.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.refresh2_32x32;
    this.bbiRefreshImageList.Name = "bbiRefreshImageList";
    toolTipTitleItem7.Text = "刷新";
    toolTipItem7.LeftIndent = 6;
    toolTipItem7.Text = QueryStrings.StringTable.GetString(35890);
    superToolTip7.Items.Add(toolTipTitleItem7);
    superToolTip7.Items.Add(toolTipItem7);
    this.bbiRefreshImageList.SuperTip = superToolTip7;
    this.bbiRefreshImageList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddFolderItems);
    // 
    // renameButton
    // 
    this.renameButton.Caption = QueryStrings.StringTable.GetString(36022);
    this.renameButton.Enabled = false;
    this.renameButton.Id = 8;
    this.renameButton.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.fileCommand_16x16;
    this.renameButton.Name = "renameButton";
    toolTipTitleItem8.Text = QueryStrings.StringTable.GetString(36022);
    toolTipItem8.LeftIndent = 6;
    toolTipItem8.Text = QueryStrings.StringTable.GetString(36108);
    superToolTip8.Items.Add(toolTipTitleItem8);
    superToolTip8.Items.Add(toolTipItem8);
    this.renameButton.SuperTip = superToolTip8;
    this.renameButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ValidateAndStartRename);
    // 
    // editButton
    // 
    this.editButton.Caption = QueryStrings.StringTable.GetString(33430);
    this.editButton.Id = 10;
    this.editButton.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.moveUp_16x16;
    this.editButton.Name = "editButton";
    toolTipTitleItem9.Text = QueryStrings.StringTable.GetString(33430);
    superToolTip9.Items.Add(toolTipTitleItem9);
    this.editButton.SuperTip = superToolTip9;
    this.editButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveUpItemClick);
    // 
    // duplicateButton
    // 
    this.duplicateButton.Caption = "删除";
    this.duplicateButton.Id = 11;
    this.duplicateButton.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.DeleteDataSource_16x16;
    this.duplicateButton.Name = "duplicateButton";
    toolTipTitleItem10.Text = "删除";
    superToolTip10.Items.Add(toolTipTitleItem10);
    this.duplicateButton.SuperTip = superToolTip10;
    this.duplicateButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveDownItemClick);
    // 
    // deleteButton
    // 
    this.deleteButton.Caption = "打开所在文件夹";
    this.deleteButton.Id = 12;
    this.deleteButton.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.GSS16_16x16;
    this.deleteButton.Name = "deleteButton";
    toolTipTitleItem11.Text = "打开所在文件夹";
    superToolTip11.Items.Add(toolTipTitleItem11);
    this.deleteButton.SuperTip = superToolTip11;
    this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveToTopItemClick);
    // 
    // clearButton
    // 
    this.clearButton.Caption = "撤销删除";
    this.clearButton.Id = 13;
    this.clearButton.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.historyUndo_32x32;
    this.clearButton.Name = "clearButton";
    toolTipTitleItem12.Text = "撤销删除";
    superToolTip12.Items.Add(toolTipTitleItem12);
    this.clearButton.SuperTip = superToolTip12;
    this.clearButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveToBottomItemClick);
    // 
    // bbiBlank
    // 
    this.bbiBlank.Id = 49;
    this.bbiBlank.Name = "bbiBlank";
    // 
    // bbiClearRecycleBin
    // 
    this.bbiClearRecycleBin.Caption = "清空所有删除文件";
    this.bbiClearRecycleBin.Id = 22;
    this.bbiClearRecycleBin.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.restasp_16x16;
    this.bbiClearRecycleBin.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.restasp_32x32;
    this.bbiClearRecycleBin.Name = "bbiClearRecycleBin";
    toolTipTitleItem13.Text = "清空所有删除文件";
    toolTipItem13.LeftIndent = 6;
    toolTipItem13.Text = QueryStrings.StringTable.GetString(36386);
    superToolTip13.Items.Add(toolTipTitleItem13);
    superToolTip13.Items.Add(toolTipItem13);
    this.bbiClearRecycleBin.SuperTip = superToolTip13;
    this.bbiClearRecycleBin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearAllItems);
    // 
    // bbiUncheckAllSelection
    // 
    this.bbiUncheckAllSelection.Caption = "取消列表选中行";
    this.bbiUncheckAllSelection.Id = 31;
    this.bbiUncheckAllSelection.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.menuItem_16x16;
    this.bbiUncheckAllSelection.Name = "bbiUncheckAllSelection";
    // 
    // bbiFileCommand2
    // 
    this.bbiFileCommand2.Caption = QueryStrings.StringTable.GetString(36510);
    this.bbiFileCommand2.Id = 32;
    this.bbiFileCommand2.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.fileCommand2_16x16;
    this.bbiFileCommand2.Name = "bbiFileCommand2";
    toolTipTitleItem14.Text = QueryStrings.StringTable.GetString(36510);
    toolTipItem14.LeftIndent = 6;
    toolTipItem14.Text = QueryStrings.StringTable.GetString(36586);
    superToolTip14.Items.Add(toolTipTitleItem14);
    superToolTip14.Items.Add(toolTipItem14);
    this.bbiFileCommand2.SuperTip = superToolTip14;
    this.bbiFileCommand2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveSelectedItems);
    // 
    // totalStatus
    // 
    this.totalStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
    this.totalStatus.Caption = "文件数：";
    this.totalStatus.Id = 34;
    this.totalStatus.Name = "totalStatus";
    // 
    // statusItem
    // 
    this.statusItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
    this.statusItem.Caption = "视频文件已刷新，找到视频文件：1000，找到图片文件：2000";
    this.statusItem.Id = 35;
    this.statusItem.Name = "statusItem";
    // 
    // bbiRowChecked
    // 
    this.bbiRowChecked.Caption = "选中当前行";
    this.bbiRowChecked.Id = 36;
    this.bbiRowChecked.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.rowChecked_16x16;
    this.bbiRowChecked.Name = "bbiRowChecked";
    this.bbiRowChecked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectAllItems);
    // 
    // bbiCheckSelection
    // 
    this.bbiCheckSelection.Caption = "选中列表选中行";
    this.bbiCheckSelection.Id = 37;
    this.bbiCheckSelection.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.checkSelection_16x16;
    this.bbiCheckSelection.Name = "bbiCheckSelection";
    this.bbiCheckSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearAllSelection);
    // 
    // barbtnInverseCheckSelected
    // 
    this.barbtnInverseCheckSelected.Caption = "反选中当前行";
    this.barbtnInverseCheckSelected.Id = 38;
    this.barbtnInverseCheckSelected.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.rtgAll16_16x16;
    this.barbtnInverseCheckSelected.Name = "barbtnInverseCheckSelected";
    this.barbtnInverseCheckSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.InvertSelection);
    // 
    // bbiUndo
    // 
    this.bbiUndo.Caption = QueryStrings.StringTable.GetString(21308);
    this.bbiUndo.Id = 39;
    this.bbiUndo.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.undo_32x32;
    this.bbiUndo.Name = "bbiUndo";
    this.bbiUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowUndoClick);
    // 
    // bbiAbout
    // 
    this.bbiAbout.Caption = QueryStrings.StringTable.GetString(37070);
    this.bbiAbout.Description = QueryStrings.StringTable.GetString(37084);
    this.bbiAbout.Id = 40;
    this.bbiAbout.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.about_32x32;
    this.bbiAbout.Name = "bbiAbout";
    toolTipTitleItem15.Text = QueryStrings.StringTable.GetString(37070);
    toolTipItem15.LeftIndent = 6;
    toolTipItem15.Text = QueryStrings.StringTable.GetString(37168);
    superToolTip15.Items.Add(toolTipTitleItem15);
    superToolTip15.Items.Add(toolTipItem15);
    this.bbiAbout.SuperTip = superToolTip15;
    this.bbiAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowAboutClick);
    // 
    // pk_Edited
    // 
    this.pk_Edited.Edit = this.repositoryItemRadioGroup2;
    this.pk_Edited.EditValue = true;
    this.pk_Edited.EditWidth = 400;
    this.pk_Edited.Id = 47;
    this.pk_Edited.Name = "pk_Edited";
    // 
    // repositoryItemRadioGroup2
    // 
    this.repositoryItemRadioGroup2.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "包含筛选"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "不包含筛选")});
    this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
    this.repositoryItemRadioGroup2.SelectedIndexChanged += new System.EventHandler(this.OnDestinationModeChanged);
    // 
    // destinationDirectoryEdit
    // 
    this.destinationDirectoryEdit.Edit = this.repositoryItemButtqonEdit2;
    this.destinationDirectoryEdit.EditValue = "";
    this.destinationDirectoryEdit.EditWidth = 350;
    this.destinationDirectoryEdit.Enabled = false;
    this.destinationDirectoryEdit.Id = 48;
    this.destinationDirectoryEdit.Name = "destinationDirectoryEdit";
    this.destinationDirectoryEdit.EditValueChanged += new System.EventHandler(this.OnDestinationDirectoryChanged);
    // 
    // repositoryItemButtqonEdit2
    // 
    this.repositoryItemButtqonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
    this.repositoryItemButtqonEdit2.Name = "repositoryItemButtqonEdit2";
    this.repositoryItemButtqonEdit2.ReadOnly = true;
    this.repositoryItemButtqonEdit2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnBrowseDestinationClick);
    // 
    // bbiClearSorting
    // 
    this.bbiClearSorting.Caption = QueryStrings.StringTable.GetString(37560);
    this.bbiClearSorting.Id = 50;
    this.bbiClearSorting.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.clearSorting_16x16;
    this.bbiClearSorting.Name = "bbiClearSorting";
    toolTipTitleItem16.Text = QueryStrings.StringTable.GetString(37560);
    toolTipItem16.LeftIndent = 6;
    toolTipItem16.Text = QueryStrings.StringTable.GetString(37660);
    superToolTip16.Items.Add(toolTipTitleItem16);
    superToolTip16.Items.Add(toolTipItem16);
    this.bbiClearSorting.SuperTip = superToolTip16;
    this.bbiClearSorting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearSortingClick);
    // 
    // bbiSupport
    // 
    this.bbiSupport.Caption = QueryStrings.StringTable.GetString(37740);
    this.bbiSupport.Id = 51;
    this.bbiSupport.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.support_32x32;
    this.bbiSupport.Name = "bbiSupport";
    toolTipTitleItem17.Text = QueryStrings.StringTable.GetString(37740);
    toolTipItem17.LeftIndent = 6;
    toolTipItem17.Text = QueryStrings.StringTable.GetString(37798);
    superToolTip17.Items.Add(toolTipTitleItem17);
    superToolTip17.Items.Add(toolTipItem17);
    this.bbiSupport.SuperTip = superToolTip17;
    this.bbiSupport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSupportClick);
    // 
    // bbiShowHelp
    // 
    this.bbiShowHelp.Caption = "文件操作";
    this.bbiShowHelp.Id = 52;
    this.bbiShowHelp.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.help_32x32;
    this.bbiShowHelp.Name = "bbiShowHelp";
    toolTipTitleItem18.Text = "文件操作";
    toolTipItem18.LeftIndent = 6;
    toolTipItem18.Text = QueryStrings.StringTable.GetString(37890);
    superToolTip18.Items.Add(toolTipTitleItem18);
    superToolTip18.Items.Add(toolTipItem18);
    this.bbiShowHelp.SuperTip = superToolTip18;
    this.bbiShowHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowHelpClick);
    // 
    // bbiWebsite
    // 
    this.bbiWebsite.Caption = QueryStrings.StringTable.GetString(37936);
    this.bbiWebsite.Id = 53;
    this.bbiWebsite.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.website_32x32;
    this.bbiWebsite.Name = "bbiWebsite";
    toolTipTitleItem19.Text = QueryStrings.StringTable.GetString(37936);
    toolTipItem19.LeftIndent = 6;
    toolTipItem19.Text = QueryStrings.StringTable.GetString(37996);
    superToolTip19.Items.Add(toolTipTitleItem19);
    superToolTip19.Items.Add(toolTipItem19);
    this.bbiWebsite.SuperTip = superToolTip19;
    this.bbiWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenWebsiteClick);
    // 
    // linkItem
    // 
    this.linkItem.Caption = QueryStrings.StringTable.GetString(38048);
    this.linkItem.Id = 54;
    this.linkItem.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.supportLink_32x32;
    this.linkItem.Name = "linkItem";
    this.linkItem.Tag = "Www.renamer.example/support";
    toolTipTitleItem20.Text = QueryStrings.StringTable.GetString(38048);
    toolTipItem20.LeftIndent = 6;
    toolTipItem20.Text = QueryStrings.StringTable.GetString(38106);
    superToolTip20.Items.Add(toolTipTitleItem20);
    superToolTip20.Items.Add(toolTipItem20);
    this.linkItem.SuperTip = superToolTip20;
    this.linkItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLinkClick);
    // 
    // bbiHelpLink
    // 
    this.bbiHelpLink.Caption = QueryStrings.StringTable.GetString(38202);
    this.bbiHelpLink.Id = 55;
    this.bbiHelpLink.ImageOptions.LargeImage = global::BatchRenamePro.Properties.Resources.helpLink_32x32;
    this.bbiHelpLink.Name = "bbiHelpLink";
    this.bbiHelpLink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHelpClick);
    // 
    // iconButton
    // 
    this.iconButton.Caption = QueryStrings.StringTable.GetString(38274);
    this.iconButton.Id = 56;
    this.iconButton.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.fileCommand3_16x16;
    this.iconButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
    this.iconButton.Name = "iconButton";
    toolTipTitleItem21.Text = QueryStrings.StringTable.GetString(38274);
    toolTipItem21.LeftIndent = 6;
    toolTipItem21.Text = QueryStrings.StringTable.GetString(38352);
    superToolTip21.Items.Add(toolTipTitleItem21);
    superToolTip21.Items.Add(toolTipItem21);
    this.iconButton.SuperTip = superToolTip21;
    this.iconButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCustomizeClick);
    // 
    // activateItem
    // 
    this.activateItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
    this.activateItem.Caption = QueryStrings.StringTable.GetString(38394);
    this.activateItem.Id = 57;
    this.activateItem.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.filmindex2_16x16;
    this.activateItem.Name = "activateItem";
    this.activateItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
    this.activateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnActivateClick);
    // 
    // selectedStatus
    // 
    this.selectedStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
    this.selectedStatus.Caption = "选中文件数";
    this.selectedStatus.Id = 60;
    this.selectedStatus.ImageOptions.Image = global::BatchRenamePro.Properties.Resources.filmindex2_16x16;
    this.selectedStatus.Name = "selectedStatus";
    // 
    // rpgHome
    // 
    this.rpgHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.projectGroup,
            this.toolsGroup,
            this.fileGroup,
            this.folderGroup});
    this.rpgHome.Name = "rpgHome";
    this.rpgHome.Text = "首页";
    // 
    // projectGroup
    // 
    this.projectGroup.ItemLinks.Add(this.bbiNew, true);
    this.projectGroup.ItemLinks.Add(this.bbiSetting);
    this.projectGroup.ItemLinks.Add(this.bbiHelp);
    this.projectGroup.ItemLinks.Add(this.bbiClearRecycleBin, true);
    this.projectGroup.ItemLinks.Add(this.bbiUndo);
    this.projectGroup.Name = "projectGroup";
    this.projectGroup.Text = "文件操作";
    // 
    // toolsGroup
    // 
    this.toolsGroup.ItemLinks.Add(this.bbiExit);
    this.toolsGroup.ItemLinks.Add(this.removeButton);
    this.toolsGroup.ItemsLayout = DevExpress.XtraBars.Ribbon.RibbonPageGroupItemsLayout.TwoRows;
    this.toolsGroup.Name = "toolsGroup";
    this.toolsGroup.Text = "文件操作";
    // 
    // fileGroup
    // 
    this.fileGroup.ItemLinks.Add(this.bbiOpenFile);
    this.fileGroup.ItemLinks.Add(this.bbiRefreshImageList);
    this.fileGroup.ItemLinks.Add(this.renameButton);
    this.fileGroup.ItemLinks.Add(this.bbiFileCommand2);
    this.fileGroup.ItemLinks.Add(this.bbiClearSorting);
    this.fileGroup.ItemLinks.Add(this.iconButton);
    this.fileGroup.ItemsLayout = DevExpress.XtraBars.Ribbon.RibbonPageGroupItemsLayout.TwoRows;
    this.fileGroup.Name = "fileGroup";
    this.fileGroup.Text = "测试";
    // 
    // folderGroup
    // 
    this.folderGroup.ItemLinks.Add(this.editButton);
    this.folderGroup.ItemLinks.Add(this.duplicateButton);
    this.folderGroup.ItemLinks.Add(this.deleteButton);
    this.folderGroup.ItemLinks.Add(this.clearButton);
    this.folderGroup.ItemsLayout = DevExpress.XtraBars.Ribbon.RibbonPageGroupItemsLayout.TwoRows;
    this.folderGroup.Name = "folderGroup";
    this.folderGroup.Text = QueryStrings.StringTable.GetString(38880);
    // 
    // rpgSrceenShotDelete
    // 
    this.rpgSrceenShotDelete.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup5,
            this.rpgTestScreenShot});
    this.rpgSrceenShotDelete.Name = "rpgSrceenShotDelete";
    this.rpgSrceenShotDelete.Text = "截图回收管理";
    // 
    // ribbonPageGroup1
    // 
    this.ribbonPageGroup1.ItemLinks.Add(this.bbiShowHelp);
    this.ribbonPageGroup1.ItemLinks.Add(this.bbiHelpLink);
    this.ribbonPageGroup1.Name = "ribbonPageGroup1";
    this.ribbonPageGroup1.Text = "文件操作";
    // 
    // ribbonPageGroup5
    // 
    this.ribbonPageGroup5.ItemLinks.Add(this.bbiSupport);
    this.ribbonPageGroup5.ItemLinks.Add(this.linkItem);
    this.ribbonPageGroup5.Name = "ribbonPageGroup5";
    this.ribbonPageGroup5.Text = "截图管理";
    // 
    // rpgTestScreenShot
    // 
    this.rpgTestScreenShot.ItemLinks.Add(this.bbiAbout);
    this.rpgTestScreenShot.ItemLinks.Add(this.bbiWebsite);
    this.rpgTestScreenShot.Name = "rpgTestScreenShot";
    this.rpgTestScreenShot.Text = "测试分组";
    // 
    // repositoryItemCheckEdit3
    // 
    this.repositoryItemCheckEdit3.AutoHeight = false;
    this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
    // 
    // repositoryItemBreadCrumbEdit2
    // 
    this.repositoryItemBreadCrumbEdit2.AutoHeight = false;
    this.repositoryItemBreadCrumbEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
    this.repositoryItemBreadCrumbEdit2.Name = "repositoryItemBreadCrumbEdit2";
    // 
    // repositoryButtonEdit2
    // 
    this.repositoryButtonEdit2.AutoHeight = false;
    this.repositoryButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
    this.repositoryButtonEdit2.Name = "repositoryButtonEdit2";
    // 
    // repositoryItemRadioGroup1
    // 
    this.repositoryItemRadioGroup1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("包含筛选", ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem()});
    this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
    // 
    // repositoryItemRadioGroup3
    // 
    this.repositoryItemRadioGroup3.Name = "repositoryItemRadioGroup3";
    // 
    // repositoryItemCheckEdit4
    // 
    this.repositoryItemCheckEdit4.AutoHeight = false;
    this.repositoryItemCheckEdit4.Caption = "";
    this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
    // 
    // repositoryItemButtonEdit1
    // 
    this.repositoryItemButtonEdit1.AutoHeight = false;
    this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
    this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
    // 
    // barStatus
    // 
    this.barStatus.ItemLinks.Add(this.statusItem);
    this.barStatus.ItemLinks.Add(this.totalStatus);
    this.barStatus.ItemLinks.Add(this.pk_Edited);
    this.barStatus.ItemLinks.Add(this.destinationDirectoryEdit);
    this.barStatus.ItemLinks.Add(this.activateItem);
    this.barStatus.ItemLinks.Add(this.selectedStatus);
    this.barStatus.Location = new System.Drawing.Point(0, 696);
    this.barStatus.Name = "barStatus";
    this.barStatus.Ribbon = this.ribbonControl;
    this.barStatus.Size = new System.Drawing.Size(1356, 31);
    // 
    // layoutControl1
    // 
    this.layoutControl1.Controls.Add(this.taskGrid);
    this.layoutControl1.Controls.Add(this.descriptionGridControl);
    this.layoutControl1.Controls.Add(this.propertyGrid);
    this.layoutControl1.Controls.Add(this.fileGrid);
    this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
    this.layoutControl1.Location = new System.Drawing.Point(0, 147);
    this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
    this.layoutControl1.Name = "layoutControl1";
    this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(857, 178, 650, 400);
    this.layoutControl1.Root = this.layoutControlGroup1;
    this.layoutControl1.Size = new System.Drawing.Size(1356, 549);
    this.layoutControl1.TabIndex = 5;
    this.layoutControl1.Text = "layoutControl1";
    // 
    // taskGrid
    // 
    this.taskGrid.Location = new System.Drawing.Point(0, 0);
    this.taskGrid.MainView = this.taskView;
    this.taskGrid.Name = "taskGrid";
    this.taskGrid.Size = new System.Drawing.Size(349, 244);
    this.taskGrid.TabIndex = 6;
    this.taskGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.taskView});
    this.taskGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
    // 
    // taskView
    // 
    this.taskView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ImageType,
            this.colIcon,
            this.Count,
            this.Size_Str,
            this.TaskDetail,
            this.TaskInfo});
    this.taskView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
    this.taskView.GridControl = this.taskGrid;
    this.taskView.Name = "taskView";
    this.taskView.OptionsCustomization.AllowFilter = false;
    this.taskView.OptionsCustomization.AllowGroup = false;
    this.taskView.OptionsCustomization.AllowSort = false;
    this.taskView.OptionsView.ShowGroupPanel = false;
    this.taskView.ShownEditor += new System.EventHandler(this.OnFocusedColumnChanged);
    this.taskView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnTaskFocusedRowChanged);
    this.taskView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.onChangedRenamedData);
    this.taskView.LostFocus += new System.EventHandler(this.onUpdateRibbonForDockpanelGVCells);
    this.taskView.GotFocus += new System.EventHandler(this.OnRowFocusedUpdateTips);
    // 
    // ImageType
    // 
    this.ImageType.Caption = "str";
    this.ImageType.FieldName = nameof(Tasks.TaskRecord.IsEnabled);
    this.ImageType.Name = "ImageType";
    this.ImageType.OptionsColumn.AllowShowHide = false;
    this.ImageType.Visible = true;
    this.ImageType.VisibleIndex = 0;
    this.ImageType.Width = 55;
    // 
    // colIcon
    // 
    this.colIcon.Caption = "filetype";
    this.colIcon.FieldName = nameof(Tasks.TaskRecord.TaskType);
    this.colIcon.Name = "Icon";
    this.colIcon.OptionsColumn.AllowEdit = false;
    this.colIcon.Width = 24;
    // 
    // Count
    // 
    this.Count.Caption = "val";
    this.Count.FieldName = nameof(Tasks.TaskRecord.TaskOrder);
    this.Count.Name = "Count";
    this.Count.OptionsColumn.AllowEdit = false;
    this.Count.OptionsColumn.AllowShowHide = false;
    this.Count.Width = 28;
    // 
    // Size_Str
    // 
    this.Size_Str.Caption = "size";
    this.Size_Str.FieldName = nameof(Tasks.TaskRecord.TaskName);
    this.Size_Str.Name = "Size_Str";
    this.Size_Str.OptionsColumn.AllowEdit = false;
    this.Size_Str.Visible = true;
    this.Size_Str.VisibleIndex = 1;
    this.Size_Str.Width = 98;
    // 
    // TaskDetail
    // 
    this.TaskDetail.Caption = QueryStrings.StringTable.GetString(39784);
    this.TaskDetail.FieldName = nameof(Tasks.TaskRecord.TargetTypeString);
    this.TaskDetail.Name = "TaskDetail";
    this.TaskDetail.OptionsColumn.AllowEdit = false;
    this.TaskDetail.Visible = true;
    this.TaskDetail.VisibleIndex = 2;
    this.TaskDetail.Width = 89;
    // 
    // TaskInfo
    // 
    this.TaskInfo.Caption = QueryStrings.StringTable.GetString(3052);
    this.TaskInfo.FieldName = nameof(Tasks.TaskRecord.Description);
    this.TaskInfo.Name = "TaskInfo";
    this.TaskInfo.OptionsColumn.AllowEdit = false;
    this.TaskInfo.Visible = true;
    this.TaskInfo.VisibleIndex = 3;
    this.TaskInfo.Width = 87;
    // 
    // descriptionGridControl
    // 
    this.descriptionGridControl.Location = new System.Drawing.Point(0, 495);
    this.descriptionGridControl.Name = "descriptionGridControl";
    this.descriptionGridControl.PropertyGrid = this.propertyGrid;
    this.descriptionGridControl.Size = new System.Drawing.Size(349, 54);
    this.descriptionGridControl.TabIndex = 7;
    this.descriptionGridControl.TabStop = false;
    // 
    // propertyGrid
    // 
    this.propertyGrid.Appearance.RecordValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
    this.propertyGrid.Appearance.RecordValue.Options.UseFont = true;
    this.propertyGrid.Font = new System.Drawing.Font("Tahoma", 9F);
    this.propertyGrid.Location = new System.Drawing.Point(0, 266);
    this.propertyGrid.Name = "propertyGrid";
    this.propertyGrid.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
    this.propertyGrid.OptionsMenu.EnableContextMenu = false;
    this.propertyGrid.Size = new System.Drawing.Size(349, 224);
    this.propertyGrid.TabIndex = 0;
    this.propertyGrid.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.OnTaskCellValueChanged);
    // 
    // fileGrid
    // 
    this.fileGrid.Location = new System.Drawing.Point(354, 0);
    this.fileGrid.MainView = this.fileView;
    this.fileGrid.Name = "grdFileImageList";
    this.fileGrid.Size = new System.Drawing.Size(1002, 549);
    this.fileGrid.TabIndex = 4;
    this.fileGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.fileView});
    this.fileGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowGridContextMenu);
    // 
    // fileView
    // 
    this.fileView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.DOR_CKL_CheckLamp,
            this.DOR_Id,
            this.DOR_ImageType,
            this.DOR_FileName,
            this.DOR_MatchRuleFileName,
            this.DOR_LastRelated_FileName,
            this.DOR_FileLength,
            this.DOR_E_FileLastModifyTime,
            this.DOR_FileLength_Str,
            this.DOR_E_FileCreateTime,
            this.DOR_Extra});
    this.fileView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
    this.fileView.GridControl = this.fileGrid;
    this.fileView.Name = "grvFileDetailOftenRead";
    this.fileView.OptionsBehavior.Editable = false;
    this.fileView.OptionsCustomization.AllowFilter = false;
    this.fileView.OptionsCustomization.AllowGroup = false;
    this.fileView.OptionsFind.AllowFindPanel = false;
    this.fileView.OptionsMenu.EnableFooterMenu = false;
    this.fileView.OptionsMenu.EnableGroupPanelMenu = false;
    this.fileView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
    this.fileView.OptionsMenu.ShowAutoFilterRowItem = false;
    this.fileView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
    this.fileView.OptionsMenu.ShowGroupSortSummaryItems = false;
    this.fileView.OptionsMenu.ShowSplitItem = false;
    this.fileView.OptionsSelection.CheckBoxSelectorColumnWidth = 30;
    this.fileView.OptionsSelection.MultiSelect = true;
    this.fileView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
    this.fileView.OptionsView.ShowGroupPanel = false;
    this.fileView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.HighlightFlaggedCell);
    this.fileView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.fileView_SelectionChanged);
    this.fileView.LostFocus += new System.EventHandler(this.OnGridDataChanged);
    this.fileView.GotFocus += new System.EventHandler(this.OnSelectionChanged);
    // 
    // DOR_CKL_CheckLamp
    // 
    this.DOR_CKL_CheckLamp.Caption = "check";
    this.DOR_CKL_CheckLamp.FieldName = nameof(BatchRename.Items.RenameItem.ItemPath);
    this.DOR_CKL_CheckLamp.Name = "DOR_CKL_CheckLamp";
    this.DOR_CKL_CheckLamp.OptionsColumn.AllowEdit = false;
    this.DOR_CKL_CheckLamp.OptionsColumn.AllowShowHide = false;
    // 
    // DOR_Id
    // 
    this.DOR_Id.Caption = "编号";
    this.DOR_Id.FieldName = nameof(BatchRename.Items.RenameItem.ItemID);
    this.DOR_Id.Name = "DOR_Id";
    this.DOR_Id.OptionsColumn.AllowShowHide = false;
    this.DOR_Id.Visible = true;
    this.DOR_Id.VisibleIndex = 1;
    this.DOR_Id.Width = 178;
    // 
    // DOR_ImageType
    // 
    this.DOR_ImageType.Caption = "名称";
    this.DOR_ImageType.FieldName = nameof(BatchRename.Items.RenameItem.ItemType);
    this.DOR_ImageType.Name = "DOR_ImageType";
    this.DOR_ImageType.OptionsColumn.AllowShowHide = false;
    this.DOR_ImageType.Visible = true;
    this.DOR_ImageType.VisibleIndex = 2;
    this.DOR_ImageType.Width = 61;
    // 
    // DOR_FileName
    // 
    this.DOR_FileName.Caption = "文件名";
    this.DOR_FileName.FieldName = nameof(BatchRename.Items.RenameItem.ItemName);
    this.DOR_FileName.Name = "DOR_FileName";
    this.DOR_FileName.Visible = true;
    this.DOR_FileName.VisibleIndex = 3;
    this.DOR_FileName.Width = 184;
    // 
    // DOR_MatchRuleFileName
    // 
    this.DOR_MatchRuleFileName.AppearanceCell.ForeColor = System.Drawing.Color.ForestGreen;
    this.DOR_MatchRuleFileName.AppearanceCell.Options.UseForeColor = true;
    this.DOR_MatchRuleFileName.Caption = "FullPath";
    this.DOR_MatchRuleFileName.FieldName = nameof(BatchRename.Items.RenameItem.ItemNewName);
    this.DOR_MatchRuleFileName.Name = "DOR_MatchRuleFileName";
    this.DOR_MatchRuleFileName.OptionsColumn.AllowShowHide = false;
    this.DOR_MatchRuleFileName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.DOR_MatchRuleFileName.Visible = true;
    this.DOR_MatchRuleFileName.VisibleIndex = 4;
    this.DOR_MatchRuleFileName.Width = 191;
    // 
    // DOR_LastRelated_FileName
    // 
    this.DOR_LastRelated_FileName.Caption = "LastPathName";
    this.DOR_LastRelated_FileName.FieldName = nameof(BatchRename.Items.RenameItem.ItemDirectory);
    this.DOR_LastRelated_FileName.Name = "DOR_LastRelated_FileName";
    this.DOR_LastRelated_FileName.Visible = true;
    this.DOR_LastRelated_FileName.VisibleIndex = 5;
    this.DOR_LastRelated_FileName.Width = 184;
    // 
    // DOR_FileLength
    // 
    this.DOR_FileLength.Caption = "大小";
    this.DOR_FileLength.AppearanceCell.Options.UseTextOptions = true;
    this.DOR_FileLength.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.DOR_FileLength.FieldName = nameof(BatchRename.Items.RenameItem.FileSizeString);
    this.DOR_FileLength.Name = "DOR_FileLength";
    this.DOR_FileLength.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
    this.DOR_FileLength.VisibleIndex = 6;
    this.DOR_FileLength.Width = 82;
    // 
    // DOR_E_FileLastModifyTime
    // 
    this.DOR_E_FileLastModifyTime.AppearanceCell.Options.UseTextOptions = true;
    this.DOR_E_FileLastModifyTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.DOR_E_FileLastModifyTime.Caption = "修改时间";
    this.DOR_E_FileLastModifyTime.FieldName = nameof(BatchRename.Items.RenameItem.DateModified);
    this.DOR_E_FileLastModifyTime.Name = "DOR_E_FileLastModifyTime";
    this.DOR_E_FileLastModifyTime.VisibleIndex = 7;
    this.DOR_E_FileLastModifyTime.Width = 72;
    // 
    // DOR_FileLength_Str
    // 
    this.DOR_FileLength_Str.Caption = "filesize";
    this.DOR_FileLength_Str.DisplayFormat.FormatString = "0.00";
    this.DOR_FileLength_Str.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
    this.DOR_FileLength_Str.FieldName = nameof(BatchRename.Items.RenameItem.ItemDestinationDirectory);
    this.DOR_FileLength_Str.Name = "DOR_FileLength_Str";
    this.DOR_FileLength_Str.Width = 117;
    // 
    // DOR_E_FileCreateTime
    // 
    this.DOR_E_FileCreateTime.Caption = "E_FileCreateTime";
    this.DOR_E_FileCreateTime.FieldName = nameof(BatchRename.Items.RenameItem.DateCreated);
    this.DOR_E_FileCreateTime.Name = "DOR_E_FileCreateTime";
    this.DOR_E_FileCreateTime.VisibleIndex = 8;
    this.DOR_E_FileCreateTime.OptionsColumn.AllowShowHide = false;
    // 
    // DOR_Extra
    // 
    this.DOR_Extra.Caption = QueryStrings.StringTable.GetString(22982);
    this.DOR_Extra.FieldName = nameof(BatchRename.Items.RenameItem.FileSize);
    this.DOR_Extra.Name = "DOR_Extra";
    this.DOR_Extra.OptionsColumn.AllowShowHide = false;
    // 
    // layoutControlGroup1
    // 
    this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
    this.layoutControlGroup1.GroupBordersVisible = false;
    this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            item2,
            item3,
            item0,
            item1,
            splitterItem1,
            splitterItem2,
            splitterItem3});
    this.layoutControlGroup1.Name = "Root";
    this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
    this.layoutControlGroup1.Size = new System.Drawing.Size(1356, 549);
    this.layoutControlGroup1.TextVisible = false;
    // 
    // item2
    // 
    this.item2.Control = this.fileGrid;
    this.item2.Location = new System.Drawing.Point(354, 0);
    this.item2.Name = "item2";
    this.item2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
    this.item2.Size = new System.Drawing.Size(1002, 549);
    this.item2.TextSize = new System.Drawing.Size(0, 0);
    this.item2.TextVisible = false;
    // 
    // item3
    // 
    this.item3.Control = this.propertyGrid;
    this.item3.Location = new System.Drawing.Point(0, 249);
    this.item3.Name = "item3";
    this.item3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
    this.item3.Size = new System.Drawing.Size(349, 241);
    this.item3.Text = "文件信息";
    this.item3.TextLocation = DevExpress.Utils.Locations.Left;
    this.item3.TextSize = new System.Drawing.Size(84, 14);
    // 
    // item0
    // 
    this.item0.Control = this.descriptionGridControl;
    this.item0.Location = new System.Drawing.Point(0, 495);
    this.item0.Name = "item0";
    this.item0.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
    this.item0.Size = new System.Drawing.Size(349, 54);
    this.item0.TextSize = new System.Drawing.Size(0, 0);
    this.item0.TextVisible = false;
    // 
    // item1
    // 
    this.item1.Control = this.taskGrid;
    this.item1.Location = new System.Drawing.Point(0, 0);
    this.item1.Name = "item1";
    this.item1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
    this.item1.Size = new System.Drawing.Size(349, 244);
    this.item1.TextSize = new System.Drawing.Size(0, 0);
    this.item1.TextVisible = false;
    // 
    // splitterItem1
    // 
    this.splitterItem1.AllowHotTrack = true;
    this.splitterItem1.CustomizationFormText = "splitterItem1";
    this.splitterItem1.Location = new System.Drawing.Point(349, 0);
    this.splitterItem1.Name = "splitterItem1";
    this.splitterItem1.Size = new System.Drawing.Size(5, 549);
    // 
    // splitterItem2
    // 
    this.splitterItem2.AllowHotTrack = true;
    this.splitterItem2.Location = new System.Drawing.Point(0, 244);
    this.splitterItem2.Name = "splitterItem2";
    this.splitterItem2.Size = new System.Drawing.Size(349, 5);
    // 
    // splitterItem3
    // 
    this.splitterItem3.AllowHotTrack = true;
    this.splitterItem3.Location = new System.Drawing.Point(0, 490);
    this.splitterItem3.Name = "splitterItem3";
    this.splitterItem3.Size = new System.Drawing.Size(349, 5);
    // 
    // gridPopupMenu
    // 
    this.gridPopupMenu.ItemLinks.Add(this.bbiRowChecked);
    this.gridPopupMenu.ItemLinks.Add(this.bbiCheckSelection);
    this.gridPopupMenu.ItemLinks.Add(this.barbtnInverseCheckSelected);
    this.gridPopupMenu.ItemLinks.Add(this.deleteButton, true);
    this.gridPopupMenu.ItemLinks.Add(this.editButton);
    this.gridPopupMenu.ItemLinks.Add(this.duplicateButton);
    this.gridPopupMenu.ItemLinks.Add(this.clearButton);
    this.gridPopupMenu.Name = "popupMenu2";
    this.gridPopupMenu.Ribbon = this.ribbonControl;
    // 
    // workspaceManager
    // 
    this.workspaceManager.TargetControl = this;
    this.workspaceManager.TransitionType = pushTransition1;
    // 
    // frmMain
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
    this.ClientSize = new System.Drawing.Size(1356, 727);
    this.Controls.Add(this.layoutControl1);
    this.Controls.Add(this.barStatus);
    this.Controls.Add(this.ribbonControl);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.Name = "BatchRenamePro_MainForm";
    this.Ribbon = this.ribbonControl;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.StatusBar = this.barStatus;
    this.Text = "Pabo";
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormClosing);
    this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormClosed);
    this.Load += new System.EventHandler(this.HandleFormLoad);
    ((System.ComponentModel.ISupportInitialize)(ribbonControl)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(RibbonApplicationMenu)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(popupMenu1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemRadioGroup2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemButtqonEdit2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemBreadCrumbEdit2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryButtonEdit2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemRadioGroup1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemRadioGroup3)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit4)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
    layoutControl1.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(taskGrid)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(taskView)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(propertyGrid)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(fileGrid)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(fileView)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(item2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(item3)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(item0)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(item1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(splitterItem2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(splitterItem3)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(gridPopupMenu)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
}
}
}
