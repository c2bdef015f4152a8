/*
 * Checks on the Test panels page that linked tests and diseases are saved with a panel. One test
 * links them through the drug panels' Pick helper. The other creates a linked panel through
 * TestPanelManager, removes one test and the disease in the page, saves, and reads the links back
 * from the reopened tab strip. Links reads the tab strip's whole text, so each check is a
 * substring match.
 */
using Bunit;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Presentation.Data;
using Framework.Presentation.PWAComponents.Controls;
using FrameworkPresentation.Shared;

namespace Clinic.Tests;

public class TestPanelsPageTests : PageTest
{
    public TestPanelsPageTests(ApiFixture api) : base(api) { }

    static string Links(IRenderedComponent<PageContainer> cut) => cut.Find(".detail-window .k-tabstrip").TextContent;

    [Fact]
    public async Task New_panel_with_picked_tests_and_diseases_reopens_with_them_and_is_deleted()
    {
        await new TestManager().CreateOrUpdate(new TestDTO { Title = "Lipase" }, FormState.Create, default);
        await new DiseaseManager().CreateOrUpdate(new DiseaseDTO { Title = "Pancreatitis" }, FormState.Create, default);
        var cut = Open("Clinic/TestPanels");
        Command(cut, "New");
        Type(cut, "#form-Code", "TP-1");
        Type(cut, "#form-Description", "Pancreas panel");
        DrugPanelsPageTests.Pick(cut, "اضافه کردن آزمایش", "Lipase");
        DrugPanelsPageTests.Pick(cut, "اضافه کردن بیماری", "Pancreatitis");
        Command(cut, "Save");
        Row(cut, "Pancreas panel").DoubleClick();
        cut.WaitForAssertion(() => Assert.Contains("Lipase", Links(cut)));
        Assert.Contains("Pancreatitis", Links(cut));
        Command(cut, "Delete");
        NoRow(cut, "Pancreas panel");
    }

    // An edit that unlinks a test and a disease sends the removals, so they stay removed.
    [Fact]
    public async Task Edit_that_removes_a_linked_test_and_disease_is_saved()
    {
        var t1 = (await new TestManager().CreateOrUpdate(new TestDTO { Title = "Troponin" }, FormState.Create, default)).Result.Id;
        var t2 = (await new TestManager().CreateOrUpdate(new TestDTO { Title = "Myoglobin" }, FormState.Create, default)).Result.Id;
        var d = (await new DiseaseManager().CreateOrUpdate(new DiseaseDTO { Title = "Angina" }, FormState.Create, default)).Result.Id;
        // The disease list holds d and the test list holds t1 and t2; the other two lists are
        // passed empty.
        await new TestPanelManager().CreateOrUpdate(new TestPanelDTO { Code = "TP-2", Description = "Cardiac panel" },
            new() { d }, new() { t1, t2 }, new(), new(), FormState.Create, default);
        var cut = Open("Clinic/TestPanels");
        Row(cut, "Cardiac panel").DoubleClick();
        // Each pair names a linked item and the removal button for its tab, and the row must be
        // selected before the button acts.
        foreach (var (title, button) in new[] { ("Troponin", "حذف آزمایش"), ("Angina", "حذف بیماری") })
            cut.WaitForAssertion(() => // row, then minus; again if a late render lost a click
            {
                cut.FindAll(".detail-window .k-tabstrip tbody tr").First(r => r.TextContent.Contains(title)).Click();
                cut.FindAll("button").First(b => b.TextContent.Contains(button)).Click();
                Assert.DoesNotContain(title, Links(cut));
            });
        Type(cut, "#form-Description", "Cardio panel");
        Command(cut, "Save");
        Row(cut, "Cardio panel").DoubleClick();
        // Waiting on Myoglobin proves the reopened links have loaded; the absence checks after it
        // would also pass on an empty tab strip.
        cut.WaitForAssertion(() => Assert.Contains("Myoglobin", Links(cut)));
        Assert.DoesNotContain("Troponin", Links(cut));
        Assert.DoesNotContain("Angina", Links(cut));
    }
}
