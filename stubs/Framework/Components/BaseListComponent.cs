// Stand-in for the in-house framework: base of the list pages (grid paging, commands, opening the detail).
using Framework.Common;
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Controls;
using FrameworkPresentation.Shared;
using FrameworkPresentation.Shared.Global;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Telerik.DataSource;

namespace Framework.Presentation.PWAComponents.Components;

/// <summary>Paging state of a list page.</summary>
public class ListState
{
    public int PageSize { get; set; } = 10;
    public int CurrentPage { get; set; } = 1;
}

internal interface IListPage
{
    string GetPageTitle();
    List<BaseCommand> Commands { get; }
    bool EnableListCommands { get; }
    Type DetailComponentType { get; }
    bool DetialIsPopup { get; }
    string PopupLargeWidth { get; }
    void SetPopupSize();
    void RunCommand(BaseCommand command);
    void DetailClosed(FormState state);
}

public class BaseListComponent<TItem> : ComponentBase, IListPage
{
    /// <summary>The page container showing this page (cascaded by it).</summary>
    [CascadingParameter] public PageContainer PageContainer { get; set; }

    readonly List<(BaseCommand Command, string Role)> registered = new();

    public ListState OldListState { get; } = new();
    public int CurrentPage => OldListState.CurrentPage;
    public long IdToFind { get; protected set; }
    public IEnumerable<TItem> SelectedItems { get; set; } = new List<TItem>();
    public TelerikGrid<TItem> MainGridRef { get; set; }
    public string PopupLargeWidth { get; set; } = "50%";

    public BaseCommand NewCommand { get; } = new("New", "جدید");
    public BaseCommand EditCommand { get; } = new("Edit", "ویرایش");
    /// <summary>The commands on the page's command bar (filled by <see cref="AddCommands"/>).</summary>
    public List<BaseCommand> Commands { get; } = new();

    public virtual bool DetialIsPopup { get; } = true;
    public virtual Type DetailComponentType { get; }
    public virtual bool EnableListCommands { get; set; } = true;

    public virtual string GetPageTitle() => "";
    public virtual void SetPopupSize() { }
    public virtual void RegisterCommands() { }
    public virtual void AddCommands() => Commands.AddRange(registered.Select(r => r.Command).Where(c => !Commands.Contains(c)));
    public virtual void OnApplicationOrDomainChanged() { }
    public virtual void OnFormStateChanging(FormStateChangingEventArgs e) { }

    public virtual Task<ServiceResult<List<TItem>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        => Task.FromResult(new ServiceResult<List<TItem>> { Result = new() });

    /// <summary>Records the command (and its role key) for the command bar.</summary>
    public void RegisterCommand(BaseCommand command, string roleGuid) => registered.Add((command, roleGuid));

    protected override void OnInitialized()
    {
        RegisterCommands();
        AddCommands();
        PageContainer?.AttachList(this);
    }

    /// <summary>OnRead handler of the main grid.</summary>
    public async Task ReadItems(GridReadEventArgs args)
    {
        try
        {
            var request = args.Request;
            OldListState.CurrentPage = request.Page;
            var search = request.Filters.OfType<CompositeFilterDescriptor>().SelectMany(f => f.FilterDescriptors)
                .OfType<FilterDescriptor>().Select(f => f.Value?.ToString()).FirstOrDefault() ?? "";
            var sort = request.Sorts.FirstOrDefault();
            var result = await GetData(search, request.Page, request.PageSize, sort?.Member ?? "",
                sort == null || sort.SortDirection == ListSortDirection.Ascending, args.CancellationToken);
            args.Data = result?.Result ?? new List<TItem>();
            args.Total = result?.ItemsCount ?? 0;
        }
        catch (Exception ex)
        {
            if (!args.CancellationToken.IsCancellationRequested) PageContainer.Report(ex);
        }
    }

    /// <summary>OnRowDoubleClick handler: edits that row.</summary>
    public void OnRowDoubleClickHandler(GridRowClickEventArgs args)
    {
        SelectedItems = new List<TItem> { (TItem)args.Item };
        ShowDetails(FormState.Edit);
    }

    /// <summary>Opens the detail page with the selected items as its rows and the arguments as its parent rows.</summary>
    public void ShowDetails(FormState state, params object[] parentRows)
    {
        OnFormStateChanging(new FormStateChangingEventArgs(FormState.None, state));
        PageContainer?.OpenDetail(this, state, (SelectedItems ?? []).Cast<object>().ToList(), parentRows == null ? [null] : parentRows.ToList());
    }

    public void ShowOverlay() => PageContainer?.SetBusy(true);
    public void CloseOverlay() => PageContainer?.SetBusy(false);

    void IListPage.RunCommand(BaseCommand command)
    {
        if (command == NewCommand) ShowDetails(FormState.Create);
        else if (command == EditCommand)
        {
            if (SelectedItems?.Any() == true) ShowDetails(FormState.Edit);
            else AlertManager.ShowAlert("ویرایش", "ابتدا یک ردیف را انتخاب کنید", AlertType.Warning);
        }
    }

    void IListPage.DetailClosed(FormState state)
    {
        OnFormStateChanging(new FormStateChangingEventArgs(state, FormState.None));
        MainGridRef?.Rebind();
    }
}
