// Stand-in for DevExpress (DevExpress.XtraEditors.TableLayout): the item template that ListBoxControl draws by.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.TableLayout
{
    /// <summary>
    /// DevExpress's TableDefinitionLength also has a Type, pixels or star; this stub keeps only
    /// Value.
    /// </summary>
    public class TableDefinitionLength
    {
        public double Value { get; set; }
    }

    public class TableColumnDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();
    }

    public class TableRowDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
    }

    public class TableSpan
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int ColumnSpan { get; set; } = 1;
    }

    public class ElementAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class ElementImageOptions
    {
        public TileItemContentAlignment ImageAlignment { get; set; }
        public TileItemImageScaleMode ImageScaleMode { get; set; }
    }

    public class TemplatedItemElement
    {
        public ElementAppearances Appearance { get; } = new ElementAppearances();
        public ElementImageOptions ImageOptions { get; } = new ElementImageOptions();
        public string FieldName { get; set; }
        public string Text { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }
        public Point TextLocation { get; set; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
    }

    public class ItemTemplateBase
    {
        public string Name { get; set; }
        public List<TableColumnDefinition> Columns { get; } = new List<TableColumnDefinition>();
        public List<TableRowDefinition> Rows { get; } = new List<TableRowDefinition>();
        public List<TableSpan> Spans { get; } = new List<TableSpan>();
        public List<TemplatedItemElement> Elements { get; } = new List<TemplatedItemElement>();
    }
}
