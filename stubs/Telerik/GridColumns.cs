// Stand-in for Telerik UI for Blazor: grid columns, which register with the grid around them.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components;

internal interface IGridHost
{
    void AddColumn(ComponentBase column);
    void RemoveColumn(ComponentBase column);
    Task SearchAsync(string text);
}

public abstract class GridColumnBase : ComponentBase, IDisposable
{
    [CascadingParameter] internal IGridHost Grid { get; set; }
    protected override void OnInitialized() => Grid?.AddColumn(this);
    public void Dispose() => Grid?.RemoveColumn(this);
}

public class GridColumn : GridColumnBase
{
    [Parameter] public string Field { get; set; }
    [Parameter] public string Title { get; set; }
    [Parameter] public bool Editable { get; set; } = true;
    [Parameter] public RenderFragment<object> Template { get; set; }
}

public class GridCheckboxColumn : GridColumnBase
{
    [Parameter] public bool SelectAll { get; set; }
    [Parameter] public bool CheckBoxOnlySelection { get; set; }
}
