using Bunit;
using Clinic.Presentation.Data;
using Clinic.PWA.Pages.VisitTimes;

namespace Clinic.Tests;

public class ErrorPathTests : PageTest
{
    public ErrorPathTests(ApiFixture api) : base(api) { }

    // Both time boxes are parsed before anything is sent: a slot without its end is not saved.
    [Fact]
    public void A_slot_with_an_empty_end_time_shows_an_alert_stays_open_and_is_not_saved()
    {
        var cut = Open("Clinic/VisitTimes");
        var page = cut.FindComponent<VisitTimeListPage>().Instance;
        On(cut, ".day:nth-child(3) .addDayItem", "+", e => e.Click());
        VisitTimesPageTests.SaveTimes(cut, "0811", "");
        cut.WaitForElement(".page-alert", TimeSpan.FromSeconds(5));
        Assert.NotEmpty(cut.FindAll(".k-window"));
        Assert.Empty(new VisitTimeManager().GetAllVisitTime(page.SelectedYear, page.SelectedMonth, 3, 1, 1000, "Date", true).Result.Result);
    }

    // An empty national code lists no file, though the results folder holds files.
    [Fact]
    public void Lab_results_with_an_empty_national_code_list_nothing()
    {
        File.WriteAllBytes(Path.Combine(Api.Folder, "0090690690-sugar.pdf"), new byte[] { 1 });
        var cut = Open("Clinic/GetTests");
        Type(cut, "#SearchQuery", "0090690690");
        On(cut, "button", "دریافت جواب", e => e.Click());
        Row(cut, "0090690690-sugar.pdf");
        Type(cut, "#SearchQuery", "");
        On(cut, "button", "دریافت جواب", e => e.Click());
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("tbody tr")), TimeSpan.FromSeconds(5));
    }
}
