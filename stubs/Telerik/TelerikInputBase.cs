// Stand-in for Telerik UI for Blazor: what the input components share (two-way Value, EditContext notice).
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Telerik.Blazor.Components;

public abstract class TelerikInputBase<TValue> : ComponentBase
{
    [CascadingParameter] EditContext EditContext { get; set; }
    [Parameter] public TValue Value { get; set; }
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>> ValueExpression { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public string Placeholder { get; set; }
    [Parameter] public string Class { get; set; }
    [Parameter] public string Id { get; set; }

    protected async Task SetValueAsync(TValue value)
    {
        Value = value;
        await ValueChanged.InvokeAsync(value);
        if (EditContext != null && ValueExpression != null) EditContext.NotifyFieldChanged(FieldIdentifier.Create(ValueExpression));
    }
}
