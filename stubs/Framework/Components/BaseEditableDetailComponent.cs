// Stand-in for the in-house framework: base of the detail pages (entity loading, form layout, commands).
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Controls;
using FrameworkPresentation.Shared;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace Framework.Presentation.PWAComponents.Components.Detail;

internal interface IDetailPage
{
    string GetPageTitle();
    List<BaseCommand> Commands { get; }
    void Open(FormState state, List<object> rows, List<object> parentRows, CancellationToken token);
    Task RunCommand(BaseCommand command, CancellationToken token);
}

public class BaseEditableDetailComponent<TListItem, TEntity> : ComponentBase, IDetailPage where TEntity : new()
{
    /// <summary>The page container showing this detail (cascaded by it).</summary>
    [CascadingParameter] public PageContainer PageContainer { get; set; }

    CancellationToken token;

    public TEntity CurrentEntity { get; set; } = new();
    public FormState FormState { get; private set; }
    /// <summary>The list's selected items when the detail was opened.</summary>
    public List<object> CurrentRows { get; private set; } = new();
    /// <summary>The extra arguments given to ShowDetails.</summary>
    public List<object> ParentRows { get; private set; } = new();
    public TelerikForm MainTelerikForm { get; set; }
    public int FormLayoutColumnsCount { get; private set; } = 2;
    public int SubGroupLayoutColumnsCount { get; private set; } = 2;

    public BaseCommand SaveCommand { get; } = new("Save", "ذخیره");
    public BaseCommand DeleteCommand { get; } = new("Delete", "حذف");
    public BaseCommand CloseCommand { get; } = new("Close", "بستن");
    /// <summary>The commands on the detail's command bar, in the order registered.</summary>
    public List<BaseCommand> Commands { get; } = new();
    readonly List<string> roles = new();

    public virtual string GetPageTitle() => "";
    public virtual Task GetData(List<object> rows, CancellationToken cancellationToken) => Task.CompletedTask;
    public virtual Task BindBaseData(CancellationToken cancellationToken) => Task.CompletedTask;
    public virtual void CreateEmptyNewEntity(bool setDefaultData = true) => StateHasChanged();
    public virtual Task<object> SaveData(CancellationToken cancellationToken) => Task.FromResult<object>(CurrentEntity);
    public virtual Task<object> DeleteData(CancellationToken cancellationToken) => Task.FromResult<object>(CurrentEntity);

    public virtual void RegisterCommands()
    {
        RegisterCommand(SaveCommand, null);
        RegisterCommand(CloseCommand, null);
    }

    /// <summary>Puts the command on the bar; the role key is recorded, not enforced.</summary>
    public void RegisterCommand(BaseCommand command, string roleGuid)
    {
        if (!Commands.Contains(command)) Commands.Add(command);
        roles.Add(roleGuid);
    }

    public void RegisterCommand(string commandKey)
        => RegisterCommand(new[] { SaveCommand, DeleteCommand, CloseCommand }.First(c => c.CommandKey == commandKey), null);

    public void VeryLargeMediaQueryChange(bool matches) => Layout(matches, 3, 3);
    public void LargeMediaQueryChange(bool matches) => Layout(matches, 2, 2);
    public void MediumMediaQueryChange(bool matches) => Layout(matches, 2, 1);
    public void SmallMediaQueryChange(bool matches) => Layout(matches, 1, 1);

    void Layout(bool matches, int form, int subGroup)
    {
        if (matches) (FormLayoutColumnsCount, SubGroupLayoutColumnsCount) = (form, subGroup);
    }

    protected override void OnInitialized()
    {
        RegisterCommands();
        PageContainer?.AttachDetail(this);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender) return;
        try { await BindBaseData(token); }
        catch (Exception ex) { Console.Error.WriteLine($"BindBaseData of {GetType().Name}: {ex}"); }
        try
        {
            if (FormState == FormState.Create) CreateEmptyNewEntity();
            else await GetData(CurrentRows, token);
        }
        catch (Exception ex) { if (!token.IsCancellationRequested) PageContainer.Report(ex); }
        StateHasChanged();
    }

    void IDetailPage.Open(FormState state, List<object> rows, List<object> parentRows, CancellationToken cancellationToken)
        => (FormState, CurrentRows, ParentRows, token) = (state, rows, parentRows, cancellationToken);

    /// <summary>Save or Delete (then the container closes the detail); Close does nothing here.</summary>
    async Task IDetailPage.RunCommand(BaseCommand command, CancellationToken cancellationToken)
    {
        if (command == SaveCommand) await SaveData(cancellationToken);
        else if (command == DeleteCommand) await DeleteData(cancellationToken);
    }
}
