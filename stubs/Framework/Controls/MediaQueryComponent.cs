// Stand-in for the in-house framework: screen-size reporter; with no device to ask, it reports "large" once.
using Microsoft.AspNetCore.Components;

namespace Framework.Presentation.PWAComponents.Controls;

public class MediaQueryComponent : ComponentBase
{
    [Parameter] public EventCallback<bool> OnVeryLargeMediaQueryChange { get; set; }
    [Parameter] public EventCallback<bool> OnLargeMediaQueryChange { get; set; }
    [Parameter] public EventCallback<bool> OnMediumMediaQueryChange { get; set; }
    [Parameter] public EventCallback<bool> OnSmallMediaQueryChange { get; set; }

    protected override Task OnAfterRenderAsync(bool firstRender)
        => firstRender ? OnLargeMediaQueryChange.InvokeAsync(true) : Task.CompletedTask;
}
