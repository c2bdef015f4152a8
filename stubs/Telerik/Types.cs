// Stand-in for Telerik UI for Blazor: enums, event arguments, data-source request types and icons.
using System.Collections;

namespace Telerik.Blazor
{
    public enum GridSelectionMode { None, Single, Multiple }
    /// <summary>
    /// Only None and Incell exist here, while Telerik's GridEditMode also offers Inline and Popup.
    /// </summary>
    public enum GridEditMode { None, Incell }
    public enum GridScrollMode { None, Scrollable }
    public enum FormEditorType { TextArea }
}

namespace Telerik.Blazor.Components
{
    public class GridReadEventArgs
    {
        public Telerik.DataSource.DataSourceRequest Request { get; set; } = new();
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
        public CancellationToken CancellationToken { get; set; }
    }
    public class GridRowClickEventArgs { public object Item { get; set; } }
    public class GridCommandEventArgs { public object Item { get; set; } }
    public class PdfViewerDownloadEventArgs { public string FileName { get; set; } }
}

namespace Telerik.DataSource
{
    public enum ListSortDirection { Ascending, Descending }
    public interface IFilterDescriptor { }
    public class FilterDescriptor : IFilterDescriptor
    {
        public string Member { get; set; }
        public object Value { get; set; }
    }
    public class CompositeFilterDescriptor : IFilterDescriptor
    {
        public List<IFilterDescriptor> FilterDescriptors { get; set; } = new();
    }
    public class SortDescriptor
    {
        public string Member { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }
    public class DataSourceRequest
    {
        public int Page { get; set; } = 1;
        public int PageSize { get; set; }
        public List<SortDescriptor> Sorts { get; set; } = new();
        public List<IFilterDescriptor> Filters { get; set; } = new();
    }
}

namespace Telerik.SvgIcons
{
    /// <summary>
    /// Each icon carries only a one-character glyph, while Telerik's SvgIcon holds a name, SVG
    /// content and a view box.
    /// </summary>
    public class SvgIcon
    {
        public static SvgIcon Plus { get; } = new("+");
        public static SvgIcon Minus { get; } = new("−");
        internal SvgIcon(string glyph) => Glyph = glyph;
        internal string Glyph { get; }
    }
}
