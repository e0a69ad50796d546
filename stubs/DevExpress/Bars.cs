// Stand-in for the DevExpress UI library (not served by any registry here): the ribbon, bar items,
// popup menus and status bar of DevExpress.XtraBars on plain Windows Forms tool strips. Items
// show their caption, image, tip, Enabled and Visibility wherever they are linked, and a click
// raises ItemClick. Only what the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemLink
    {
        public BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class BarItemLinkCollection : List<BarItemLink>
    {
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            base.Add(link);
            return link;
        }
    }

    public class BarItem : Component
    {
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private string caption = "";
        private bool enabled = true;
        private BarItemVisibility visibility;
        private SuperToolTip superTip;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public event ItemClickEventHandler ItemClick;

        public string Caption { get => caption; set { caption = value; Update(); } }
        public bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }
        public SuperToolTip SuperTip
        {
            get => superTip;
            set { superTip = value; if (value != null) value.Changed += (s, e) => Update(); Update(); }
        }

        /// <summary>Raises ItemClick, as a click on any of the item's links does.</summary>
        public void PerformClick() { if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }

        internal virtual ToolStripItem CreateView(bool large)
        {
            var view = new ToolStripButton();
            view.Click += (s, e) => PerformClick();
            return Register(view, large);
        }

        internal ToolStripItem Register(ToolStripItem view, bool large)
        {
            view.Image = large ? ImageOptions.LargeImage ?? ImageOptions.Image : ImageOptions.Image;
            if (Alignment == BarItemLinkAlignment.Right) view.Alignment = ToolStripItemAlignment.Right;
            views.Add(view);
            UpdateView(view);
            return view;
        }

        private void Update() { foreach (var view in views) UpdateView(view); }

        protected virtual void UpdateView(ToolStripItem view)
        {
            if (!(view is ToolStripControlHost)) view.Text = caption;
            view.Enabled = enabled;
            // Only Never hides an item here, so OnlyInCustomizing items show at run time too.
            // DevExpress shows them only while the bars are being customized.
            view.Visible = visibility != BarItemVisibility.Never;
            view.ToolTipText = superTip?.ToString() ?? caption;
        }
    }

    public class BarButtonItem : BarItem
    {
        /// <summary>
        /// Only DropDown with a DropDownControl changes the view here. A Check button keeps no
        /// pressed state and ActAsDropDown is ignored. In DevExpress, Check buttons toggle Down,
        /// and ActAsDropDown opens the drop-down on click.
        /// </summary>
        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupMenu DropDownControl { get; set; }

        internal override ToolStripItem CreateView(bool large)
        {
            if (ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null) return base.CreateView(large);
            var view = new ToolStripDropDownButton { DropDown = DropDownControl.CreateMenu() };
            return Register(view, large);
        }
    }

    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateView(bool large) => Register(new ToolStripLabel(), false);
    }

    /// <summary>An item that hosts an editor made from its repository item; EditValue is the editor's value.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private Control editor;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ShowValue()
        {
            if (editor is RadioGroup radio) radio.EditValue = editValue;
            else if (editor is TextEdit text) text.EditValue = editValue;
        }

        internal override ToolStripItem CreateView(bool large)
        {
            editor = Edit.CreateEditor();
            if (editor is TextEdit text) { text.TextChanged += (s, e) => EditValue = text.Text; }
            if (editor is RadioGroup radio) radio.Properties.SelectedIndexChanged += (s, e) => EditValue = radio.EditValue;
            ShowValue();
            return Register(new ToolStripControlHost(editor) { AutoSize = false, Size = new Size(EditWidth, 24) }, false);
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (editor != null) editor.Enabled = Enabled;
        }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu(IContainer container) { container?.Add(this); }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        /// <summary>
        /// Both do nothing here. In DevExpress they hold back updates during initialization and
        /// then apply them.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        internal ToolStripDropDownMenu CreateMenu()
        {
            var menu = new ToolStripDropDownMenu();
            foreach (var link in ItemLinks)
            {
                if (link.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                var view = new ToolStripMenuItem();
                var item = link.Item;
                view.Click += (s, e) => item.PerformClick();
                menu.Items.Add(item.Register(view, false));
            }
            return menu;
        }

        public void ShowPopup(Point screenPoint) { CreateMenu().Show(screenPoint); }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice }
    public enum RibbonPageGroupItemsLayout { Default, OneRow, TwoRows, ThreeRows }

    public class RibbonPageGroup : Component
    {
        private bool enabled = true;
        internal Control View;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonPageGroupItemsLayout ItemsLayout { get; set; }
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool Enabled { get => enabled; set { enabled = value; if (View != null) View.Enabled = value; } }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        public new void AddRange(IEnumerable<RibbonPageGroup> groups) { base.AddRange(groups); }
    }

    public class RibbonPage : Component
    {
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
        public string Name { get; set; }
        public string Text { get; set; } = "";
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        public new void AddRange(IEnumerable<RibbonPage> pages) { base.AddRange(pages); }
    }

    public class RibbonBarItems : List<BarItem>
    {
        public new void AddRange(IEnumerable<BarItem> items) { base.AddRange(items); }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new void AddRange(IEnumerable<RepositoryItem> items) { base.AddRange(items); }
    }

    public class RibbonQuickToolbar { public bool ShowCustomizeItem { get; set; } }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu(IContainer container) : base(container) { }
    }

    /// <summary>The ribbon: an application menu button, then a tab for each page holding its groups.</summary>
    public class RibbonControl : Panel, ISupportInitialize
    {
        private string applicationCaption = "", formText = "", title;
        public RibbonControl() { Dock = DockStyle.Top; Height = 118; }
        public ApplicationMenu ApplicationButtonDropDownControl { get; set; }
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public int MaxItemId { get; set; }
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>
        /// Only stored here; no style changes how this ribbon looks, unlike DevExpress.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickToolbar Toolbar { get; } = new RibbonQuickToolbar();
        public void BeginInit() { }
        public void EndInit() { }

        public string ApplicationCaption
        {
            get => applicationCaption;
            set { applicationCaption = value; UpdateTitle(); }
        }

        // The title shows the form's own Text, kept apart from the title set here, and the current caption.
        internal void UpdateTitle()
        {
            var form = FindForm();
            if (form == null || applicationCaption.Length == 0) return;
            if (form.Text != title) formText = form.Text;
            title = formText.Length > 0 ? formText + " - " + applicationCaption : applicationCaption;
            if (form.Text != title) form.Text = title;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The tabs, groups and item views are built once, when the control is created, so
            // pages, groups or links added later do not appear. The DevExpress ribbon shows them
            // as they are added.
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (var page in Pages)
            {
                var tab = new TabPage(page.Text);
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (var group in page.Groups)
                {
                    var box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Enabled = group.Enabled, Padding = new Padding(2) };
                    var strip = new ToolStrip
                    {
                        Dock = DockStyle.None, Location = new Point(3, 16), GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false,
                        LayoutStyle = group.ItemsLayout == RibbonPageGroupItemsLayout.TwoRows ? ToolStripLayoutStyle.Flow : ToolStripLayoutStyle.HorizontalStackWithOverflow,
                        AutoSize = group.ItemsLayout != RibbonPageGroupItemsLayout.TwoRows, Size = new Size(260, 72)
                    };
                    foreach (var link in group.ItemLinks)
                    {
                        if (link.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                        var view = link.Item.CreateView(group.ItemsLayout != RibbonPageGroupItemsLayout.TwoRows);
                        if (group.ItemsLayout != RibbonPageGroupItemsLayout.TwoRows) view.TextImageRelation = TextImageRelation.ImageAboveText;
                        strip.Items.Add(view);
                    }
                    box.Controls.Add(strip);
                    group.View = box;
                    flow.Controls.Add(box);
                }
                tab.Controls.Add(flow);
                tabs.TabPages.Add(tab);
            }
            Controls.Add(tabs);
            if (ApplicationButtonDropDownControl != null)
            {
                var top = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
                top.Items.Add(new ToolStripDropDownButton(applicationCaption.Length > 0 ? applicationCaption : "File") { DropDown = ApplicationButtonDropDownControl.CreateMenu() });
                Controls.Add(top);
            }
            UpdateTitle();
        }
    }

    public class RibbonStatusBar : StatusStrip
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Links become views only once, at creation, so links added later are not shown here,
            // unlike DevExpress.
            foreach (var link in ItemLinks) Items.Add(link.Item.CreateView(false));
        }
    }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Ribbon?.UpdateTitle(); }

        // As on .NET, a place that the Load handlers give the form is kept (Mono would center it afterwards).
        protected override void OnLoad(EventArgs e)
        {
            var before = Location;
            base.OnLoad(e);
            if (Location != before) StartPosition = FormStartPosition.Manual;
        }
    }
}
