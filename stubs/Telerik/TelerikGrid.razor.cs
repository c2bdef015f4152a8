// Stand-in for Telerik UI for Blazor: the grid's parameters and behaviour.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Telerik.DataSource;

namespace Telerik.Blazor.Components;

public partial class TelerikGrid<TItem>
{
    [Parameter] public IEnumerable<TItem> Data { get; set; }
    [Parameter] public EventCallback<GridReadEventArgs> OnRead { get; set; }
    [Parameter] public EventCallback<GridRowClickEventArgs> OnRowDoubleClick { get; set; }
    [Parameter] public EventCallback<GridCommandEventArgs> OnUpdate { get; set; }
    [Parameter] public GridSelectionMode SelectionMode { get; set; }
    [Parameter] public IEnumerable<TItem> SelectedItems { get; set; }
    [Parameter] public EventCallback<IEnumerable<TItem>> SelectedItemsChanged { get; set; }
    [Parameter] public bool Pageable { get; set; }
    [Parameter] public int PageSize { get; set; } = 10;
    [Parameter] public int Page { get; set; } = 1;
    [Parameter] public EventCallback<int> PageChanged { get; set; }
    [Parameter] public bool Sortable { get; set; }
    [Parameter] public GridEditMode EditMode { get; set; }
    [Parameter] public GridScrollMode ScrollMode { get; set; }
    [Parameter] public string Height { get; set; }
    [Parameter] public RenderFragment GridToolBarTemplate { get; set; }
    [Parameter] public RenderFragment GridColumns { get; set; }

    readonly List<ComponentBase> columns = new();
    List<TItem> loaded = new(), selected = new();
    IEnumerable<TItem> lastSelectedParam;
    int page = 1, lastPageParam, total;
    string sortField, searchText = "";
    ListSortDirection sortDir;
    CancellationTokenSource readCts;
    object editItem, editSource;
    GridColumn editColumn;
    ElementReference editorRef;
    bool focusEditor;

    bool ReadMode => OnRead.HasDelegate;
    int PageCount => PageSize > 0 ? Math.Max(1, (total + PageSize - 1) / PageSize) : 1;

    // Reads the data again (OnRead) or re-enumerates Data.
    public void Rebind() => _ = InvokeAsync(async () => { if (ReadMode) await ReadAsync(); else StateHasChanged(); });

    protected override void OnParametersSet()
    {
        if (Page != lastPageParam) { lastPageParam = Page; page = Math.Max(1, Page); }
        if (!ReferenceEquals(SelectedItems, lastSelectedParam))
        {
            lastSelectedParam = SelectedItems;
            selected = SelectedItems?.ToList() ?? new();
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (focusEditor) { focusEditor = false; await editorRef.FocusAsync(); }
        if (firstRender && ReadMode) await ReadAsync();
    }

    // The rows shown: as read, or Data sorted and paged here.
    List<TItem> Rows()
    {
        if (ReadMode) return loaded;
        var all = Data ?? Enumerable.Empty<TItem>();
        if (sortField != null)
            all = sortDir == ListSortDirection.Ascending ? all.OrderBy(i => Reflect.Get(i, sortField)) : all.OrderByDescending(i => Reflect.Get(i, sortField));
        var list = all.ToList();
        total = list.Count;
        if (!Pageable || PageSize <= 0) return list;
        page = Math.Min(page, PageCount);
        return list.Skip((page - 1) * PageSize).Take(PageSize).ToList();
    }

    async Task ReadAsync()
    {
        readCts?.Cancel();
        var me = readCts = new CancellationTokenSource();
        var request = new DataSourceRequest { Page = page, PageSize = PageSize };
        if (sortField != null) request.Sorts.Add(new SortDescriptor { Member = sortField, SortDirection = sortDir });
        if (searchText.Length > 0)
        {
            var any = new CompositeFilterDescriptor();
            foreach (var c in columns.OfType<GridColumn>())
                if (c.Field != null && typeof(TItem).GetProperty(c.Field)?.PropertyType == typeof(string))
                    any.FilterDescriptors.Add(new FilterDescriptor { Member = c.Field, Value = searchText });
            request.Filters.Add(any);
        }
        var args = new GridReadEventArgs { Request = request, CancellationToken = me.Token };
        await OnRead.InvokeAsync(args);
        if (me.IsCancellationRequested) return;
        loaded = args.Data?.Cast<TItem>().ToList() ?? new();
        total = args.Total;
        StateHasChanged();
    }

    async Task GoToPageAsync(int p)
    {
        page = Math.Clamp(p, 1, PageCount);
        await PageChanged.InvokeAsync(page);
        if (ReadMode) await ReadAsync();
    }

    async Task SortAsync(GridColumn c)
    {
        if (!Sortable || c.Field == null) return;
        if (sortField != c.Field) (sortField, sortDir) = (c.Field, ListSortDirection.Ascending);
        else if (sortDir == ListSortDirection.Ascending) sortDir = ListSortDirection.Descending;
        else sortField = null;
        if (ReadMode) await ReadAsync();
    }

    async Task IGridHost.SearchAsync(string text)
    {
        searchText = text ?? "";
        page = 1;
        await PageChanged.InvokeAsync(1);
        if (ReadMode) await ReadAsync(); else StateHasChanged();
    }

    void IGridHost.AddColumn(ComponentBase column) { columns.Add(column); StateHasChanged(); }
    void IGridHost.RemoveColumn(ComponentBase column) => columns.Remove(column);

    bool IsSelected(TItem item) => selected.Any(s => ReferenceEquals(s, item));

    Task ReportSelectionAsync()
    {
        var report = selected.ToList();
        lastSelectedParam = report;
        return SelectedItemsChanged.InvokeAsync(report);
    }

    Task RowClickAsync(TItem item, MouseEventArgs e)
    {
        if (SelectionMode == GridSelectionMode.None || columns.OfType<GridCheckboxColumn>().Any(c => c.CheckBoxOnlySelection))
            return Task.CompletedTask;
        // Shift+click does not select a range here, unlike the Telerik grid in Multiple selection
        // mode.
        if (SelectionMode == GridSelectionMode.Multiple && (e.CtrlKey || e.MetaKey)) Toggle(item);
        else selected = new() { item };
        return ReportSelectionAsync();
    }

    Task CheckAsync(TItem item)
    {
        if (SelectionMode == GridSelectionMode.None) return Task.CompletedTask;
        if (SelectionMode == GridSelectionMode.Single) selected = IsSelected(item) ? new() : new() { item };
        else Toggle(item);
        return ReportSelectionAsync();
    }

    Task ToggleAllAsync(List<TItem> rows)
    {
        if (rows.All(IsSelected)) selected.RemoveAll(s => rows.Any(r => ReferenceEquals(r, s)));
        else selected.AddRange(rows.Where(r => !IsSelected(r)));
        return ReportSelectionAsync();
    }

    void Toggle(TItem item)
    {
        if (IsSelected(item)) selected.RemoveAll(s => ReferenceEquals(s, item));
        else selected.Add(item);
    }

    // In-cell edit: a copy of the row is edited; leaving the cell raises OnUpdate with that copy.
    async Task StartEditAsync(TItem item, GridColumn c)
    {
        if (EditMode != GridEditMode.Incell || !c.Editable || c.Field == null) return;
        if (editItem != null && (!ReferenceEquals(editSource, item) || editColumn != c)) await CommitAsync();
        if (editItem != null) return;
        (editItem, editSource, editColumn, focusEditor) = (Reflect.Copy(item), item, c, true);
    }

    Task ChangeCellAsync(object value)
    {
        if (editItem == null) return Task.CompletedTask;
        Reflect.Set(editItem, editColumn.Field, value);
        return CommitAsync();
    }

    async Task CommitAsync()
    {
        if (editItem == null) return;
        var item = editItem;
        editItem = editSource = null;
        editColumn = null;
        await OnUpdate.InvokeAsync(new GridCommandEventArgs { Item = item });
    }

    void KeyDown(KeyboardEventArgs e)
    {
        if (e.Key == "Escape") editItem = editSource = editColumn = null;
    }

    public void Dispose() => readCts?.Cancel();
}
