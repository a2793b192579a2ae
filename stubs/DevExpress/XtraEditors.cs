// Stand-in for DevExpress (DevExpress.XtraEditors): the editors that the auction client places, on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.TableLayout;

namespace DevExpress.XtraEditors
{
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }

    public enum TileItemImageScaleMode { Default, NoScale, Stretch, ZoomInside, ZoomOutside }

    public class XtraForm : Form
    {
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object StyleController { get; set; }

        protected override void OnCreateControl()
        {
            Appearance.ApplyTo(this);
            base.OnCreateControl();
        }

        // An auto-sized label keeps the height of its text, even in a table cell lower than that.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, AutoSize ? Math.Max(height, PreferredHeight) : height, specified);
        }
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();

        protected override void OnCreateControl()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseBackColor)
            {
                FlatStyle = FlatStyle.Flat;
                // Text turns white whenever the button has its own back color, whatever fore color
                // the appearance sets; a real SimpleButton draws its text in the appearance's
                // ForeColor.
                ForeColor = Color.White;
                if (Appearance.Options.UseBorderColor) FlatAppearance.BorderColor = Appearance.BorderColor;
                if (AppearanceHovered.Options.UseBackColor) FlatAppearance.MouseOverBackColor = AppearanceHovered.BackColor;
            }
            base.OnCreateControl();
        }

        // A layout pass keeps the button's own height, as it does in a table cell lower than the button.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, specified == BoundsSpecified.None ? Math.Max(height, Height) : height, specified);
        }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();

        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        protected override void OnCreateControl()
        {
            Properties.Appearance.ApplyTo(this);
            base.OnCreateControl();
        }

        // A numeric mask shows the number in its mask's format once the editor is left.
        protected override void OnLeave(EventArgs e)
        {
            decimal value;
            if (Properties.Mask.MaskType == MaskType.Numeric && Properties.Mask.UseMaskAsDisplayFormat
                && decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                Text = value.ToString(Properties.Mask.EditMask, CultureInfo.CurrentCulture);
            base.OnLeave(e);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    // Draws each bound item through its first template: every element shows the value of its FieldName.
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public List<ItemTemplateBase> Templates { get; } = new List<ItemTemplateBase>();

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count) return;
            object item = Items[e.Index];
            Rectangle bounds = new Rectangle(e.Bounds.X + Padding.Left, e.Bounds.Y, e.Bounds.Width - Padding.Horizontal, e.Bounds.Height);
            if (Templates.Count == 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(item), Font, bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
                return;
            }
            ItemTemplateBase template = Templates[0];
            int[] widths = Lengths(template.Columns.Select(c => c.Length.Value).ToList(), bounds.Width);
            int[] heights = Lengths(template.Rows.Select(r => r.Length.Value).ToList(), bounds.Height);
            foreach (TemplatedItemElement element in template.Elements)
            {
                int column = Math.Min(element.ColumnIndex, widths.Length - 1), row = Math.Min(element.RowIndex, heights.Length - 1);
                TableSpan span = template.Spans.FirstOrDefault(s => s.RowIndex == element.RowIndex && s.ColumnIndex == element.ColumnIndex);
                int columns = span == null ? 1 : span.ColumnSpan;
                TableRowDefinition rowDefinition = row < template.Rows.Count ? template.Rows[row] : null;
                Rectangle cell = new Rectangle(
                    bounds.X + widths.Take(column).Sum(),
                    bounds.Y + heights.Take(row).Sum() + (rowDefinition == null ? 0 : rowDefinition.PaddingTop),
                    widths.Skip(column).Take(columns).Sum(),
                    heights[row] - (rowDefinition == null ? 0 : rowDefinition.PaddingTop + rowDefinition.PaddingBottom));
                cell.Offset(element.TextLocation);
                AppearanceObject look = element.Appearance.Normal;
                string text = string.IsNullOrEmpty(element.FieldName) ? element.Text
                    : Convert.ToString(TypeDescriptor.GetProperties(item)[element.FieldName]?.GetValue(item), CultureInfo.CurrentCulture);
                TextRenderer.DrawText(e.Graphics, text, look.Options.UseFont && look.Font != null ? look.Font : Font, cell,
                    look.Options.UseForeColor && (e.State & DrawItemState.Selected) == 0 ? look.ForeColor : e.ForeColor,
                    Alignment(element.TextAlignment) | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        // Lengths above zero are pixels; the rest share what is left.
        private static int[] Lengths(List<double> lengths, int total)
        {
            if (lengths.Count == 0) return new[] { total };
            int fixedSum = (int)lengths.Where(l => l > 0).Sum(), free = lengths.Count(l => l <= 0);
            return lengths.Select(l => l > 0 ? (int)l : Math.Max(0, total - fixedSum) / free).ToArray();
        }

        private static TextFormatFlags Alignment(TileItemContentAlignment alignment)
        {
            switch (alignment)
            {
                case TileItemContentAlignment.TopCenter:
                case TileItemContentAlignment.MiddleCenter:
                case TileItemContentAlignment.BottomCenter:
                    return TextFormatFlags.HorizontalCenter;
                case TileItemContentAlignment.TopRight:
                case TileItemContentAlignment.MiddleRight:
                case TileItemContentAlignment.BottomRight:
                    return TextFormatFlags.Right;
                default:
                    return TextFormatFlags.Left;
            }
        }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// This shows the plain Windows Forms MessageBox, so its buttons and look are those of the
        /// system dialog; DevExpress's XtraMessageBox draws its own skinned form instead.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Simple }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();

        public void BeginInit() { }
        public void EndInit() { }
    }
}
