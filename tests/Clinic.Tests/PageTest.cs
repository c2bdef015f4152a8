using Bunit;
using Clinic.PWA.Module;
using Framework.Common;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Builder;

namespace Clinic.Tests;

// Runs the clinic API stand-in in the test process on 127.0.0.1 and points the framework's HTTP helper at it.
public sealed class ApiFixture : IDisposable
{
    public string Folder { get; } = Directory.CreateTempSubdirectory("clinic-tests").FullName;
    private readonly WebApplication app;

    public ApiFixture()
    {
        app = ClinicApiApp.Create(new[] { "--urls=http://127.0.0.1:0", "--TestTransferFolder=" + Folder });
        app.StartAsync().GetAwaiter().GetResult();
        HttpRequestManager.BaseAddress = app.Urls.First() + "/";
    }

    public void Dispose()
    {
        app.StopAsync().GetAwaiter().GetResult();
        Directory.Delete(Folder, true);
    }
}

[CollectionDefinition("api")]
public class ApiCollection : ICollectionFixture<ApiFixture> { }

// A menu entry's page as the host shows it: the module's command with that URL, inside the framework's page container.
[Collection("api")]
public abstract class PageTest : BunitContext
{
    protected PageTest(ApiFixture api)
    {
        Api = api;
        JSInterop.Mode = JSRuntimeMode.Loose;
    }

    protected ApiFixture Api { get; }

    // The module's menu entries, as the host lists them.
    protected static List<Framework.Presentation.PWAComponents.Command.BaseModuleCommand> MenuCommands()
    {
        var module = new MainModule();
        module.AddModuleCommands();
        return module.Groups.SelectMany(g => g.Commands).ToList();
    }

    protected IRenderedComponent<PageContainer> Open(string url)
    {
        var command = MenuCommands().Single(c => c.URL == url);
        return Render<PageContainer>(p => p.Add(c => c.ComponentType, command.Type));
    }

    // Runs a command of the page container's bar (New, Edit, Save, Delete, Close) once it is there.
    protected static void Command(IRenderedComponent<PageContainer> cut, string key) =>
        cut.WaitForElement("#cmd-" + key + ":not([disabled])").Click();

    protected static void Type(IRenderedComponent<PageContainer> cut, string selector, string value) =>
        cut.WaitForElement(selector).Change(value);

    // Waits for an element of the selector showing the text, then finds it and acts on it in one step
    // (parts of a page that re-render on their own would otherwise leave a stale event handler).
    protected static void On(IRenderedComponent<PageContainer> cut, string selector, string text, Action<AngleSharp.Dom.IElement> act)
    {
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(selector), e => e.TextContent.Contains(text)), TimeSpan.FromSeconds(5));
        cut.InvokeAsync(() => act(cut.FindAll(selector).First(e => e.TextContent.Contains(text)))).GetAwaiter().GetResult();
    }

    // Waits until a row of the grid (the first grid when there are several) shows the text.
    protected static AngleSharp.Dom.IElement Row(IRenderedComponent<PageContainer> cut, string text)
    {
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("tbody tr"), r => r.TextContent.Contains(text)), TimeSpan.FromSeconds(5));
        return cut.FindAll("tbody tr").First(r => r.TextContent.Contains(text));
    }

    // Waits until no row of the grid shows the text.
    protected static void NoRow(IRenderedComponent<PageContainer> cut, string text) =>
        cut.WaitForAssertion(() => Assert.DoesNotContain(cut.FindAll("tbody tr"), r => r.TextContent.Contains(text)), TimeSpan.FromSeconds(5));
}
