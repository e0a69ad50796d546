// Stand-in for the DevExpress UI library (not served by any registry here): the layout control
// of DevExpress.XtraLayout, on plain Windows Forms. Each item's control is placed in the item's
// rectangle; the rectangles scale with the control's size.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left, Right, Top, Bottom;
    }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class SplitterItem : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }
    }

    public class LayoutItemCollection : List<BaseLayoutItem>
    {
        public new void AddRange(IEnumerable<BaseLayoutItem> items) { base.AddRange(items); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null || Root.Size.Width == 0 || Root.Size.Height == 0) return;
            // Heights scale with the control; an item that reaches the right edge takes the width
            // that is left, the others keep theirs.
            float sy = (float)ClientSize.Height / Root.Size.Height;
            foreach (var item in Root.Items)
            {
                if (!(item is LayoutControlItem li) || li.Control == null) continue;
                int rightGap = Root.Size.Width - li.Location.X - li.Size.Width;
                int width = rightGap < 15 ? ClientSize.Width - li.Location.X - rightGap : li.Size.Width;
                li.Control.Bounds = new Rectangle(li.Location.X, (int)(li.Location.Y * sy),
                    Math.Max(10, width), Math.Max(10, (int)(li.Size.Height * sy)));
            }
        }
    }
}
