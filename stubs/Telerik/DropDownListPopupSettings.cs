// Stand-in for Telerik UI for Blazor: drop-down popup settings; a plain select has no popup, so it renders nothing.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components;

public class DropDownListPopupSettings : ComponentBase
{
    [Parameter] public string Height { get; set; }
    [Parameter] public string Width { get; set; }
    [Parameter] public int AnimationDuration { get; set; }
}
