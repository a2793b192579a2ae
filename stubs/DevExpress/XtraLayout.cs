// Stand-in for DevExpress (DevExpress.XtraLayout): a layout control that keeps each control where the designer
// code places it, draws the captions of its items and keeps right-aligned controls at their item's right edge.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2, 2, 2, 2);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public ContentAlignment ControlAlignment { get; set; } = ContentAlignment.TopLeft;
        public string CustomizationFormText { get; set; }
        public Locations TextLocation { get; set; }
        public Size TextSize { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Padding = new Utils.Padding(10, 10, 10, 10);
        }

        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        private IEnumerable<LayoutControlItem> Placed()
        {
            // Only items placed directly in Root get a caption or right alignment here; items
            // inside nested groups are skipped, while DevExpress lays out every level of groups.
            return Root == null ? Enumerable.Empty<LayoutControlItem>() : Root.Items.OfType<LayoutControlItem>();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (LayoutControlItem item in Placed().Where(i => i.TextVisible && !string.IsNullOrEmpty(i.Text)))
                TextRenderer.DrawText(e.Graphics, item.Text, Font,
                    new Point(Root.Padding.Left + item.Location.X + item.Padding.Left, Root.Padding.Top + item.Location.Y + item.Padding.Top), ForeColor);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            const ContentAlignment right = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
            foreach (LayoutControlItem item in Placed().Where(i => i.Control != null && (i.ControlAlignment & right) != 0))
                item.Control.Left = Root.Padding.Left + item.Location.X + item.Size.Width - item.Padding.Right - item.Control.Width;
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}
