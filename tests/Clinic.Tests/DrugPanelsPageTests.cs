/*
 * Creates a drug and a disease directly, then adds a panel on the Drug panels page and links both
 * to it through picker windows. After saving, the test checks that the reopened panel's tab strip
 * lists them, then deletes the panel. The test panels tests reuse Pick.
 */
using Bunit;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Presentation.Data;
using Framework.Presentation.PWAComponents.Controls;
using FrameworkPresentation.Shared;

namespace Clinic.Tests;

public class DrugPanelsPageTests : PageTest
{
    public DrugPanelsPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public async Task New_panel_with_picked_drugs_and_diseases_reopens_with_them_and_is_deleted()
    {
        await new DrugManager().CreateOrUpdate(new DrugDTO { Title = "Metformin" }, FormState.Create, default);
        await new DiseaseManager().CreateOrUpdate(new DiseaseDTO { Title = "Gout" }, FormState.Create, default);
        var cut = Open("Clinic/DrugPanels");
        Command(cut, "New");
        Type(cut, "#form-Code", "DP-1");
        Type(cut, "#form-Description", "Diabetes panel");
        Pick(cut, "اضافه کردن دارو", "Metformin");
        Pick(cut, "اضافه کردن بیماری", "Gout");
        Command(cut, "Save");
        Row(cut, "Diabetes panel").DoubleClick();
        // Waiting on the drug proves the tab strip has loaded, so the disease check after it need
        // not wait.
        cut.WaitForAssertion(() => Assert.Contains("Metformin", cut.Find(".detail-window .k-tabstrip").TextContent));
        Assert.Contains("Gout", cut.Find(".detail-window .k-tabstrip").TextContent);
        Command(cut, "Delete");
        NoRow(cut, "Diabetes panel");
    }

    // Opens a picker window with the toolbar button, checks the title's row, confirms.
    internal static void Pick(IRenderedComponent<PageContainer> cut, string button, string title)
    {
        cut.FindAll("button").First(b => b.TextContent.Contains(button)).Click();
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".detail-window .k-window tbody tr"), r => r.TextContent.Contains(title)));
        // Change(true) ticks the first input found in the matching row.
        cut.FindAll(".detail-window .k-window tbody tr").First(r => r.TextContent.Contains(title)).QuerySelector("input")!.Change(true);
        // The first button in the window's footer confirms the picked rows.
        cut.Find(".detail-window .k-window .k-window-footer button").Click();
    }
}
