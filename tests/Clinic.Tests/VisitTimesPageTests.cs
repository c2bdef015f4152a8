/*
 * Works the VisitTimes calendar page, which shows a card for each day of the chosen Persian month,
 * a plus link on each card that opens a slot form, and a link for each saved slot. SaveTimes fills
 * the form's two masked boxes and saves. The tests set the page's year and month on its instance
 * through the dispatcher. They read slots back through VisitTimeManager with the page's year and
 * month to check what was stored.
 */
using Bunit;
using Clinic.Presentation.Data;
using Clinic.PWA.Pages.VisitTimes;
using Framework.Presentation.PWAComponents.Controls;

namespace Clinic.Tests;

public class VisitTimesPageTests : PageTest
{
    public VisitTimesPageTests(ApiFixture api) : base(api) { }

    // Types the slot's start and end ("0511" gives 05:11) into the detail's two masked boxes and saves.
    internal static void SaveTimes(IRenderedComponent<PageContainer> cut, string from, string to)
    {
        // An empty text matches every element, so On here only waits for the box and changes the
        // first one.
        On(cut, ".k-window .k-form-field:nth-child(1) input.k-maskedtextbox", "", e => e.Change(from));
        On(cut, ".k-window .k-form-field:nth-child(2) input.k-maskedtextbox", "", e => e.Change(to));
        Command(cut, "Save");
    }

    // The job, and the VisitTimeManager verbs: the new slot is POSTed once, then PUT, never duplicated.
    [Fact]
    public void Plus_on_a_day_creates_a_slot_which_is_reopened_updated_and_deleted()
    {
        var cut = Open("Clinic/VisitTimes");
        var page = cut.FindComponent<VisitTimeListPage>().Instance;
        On(cut, ".day:first-child .addDayItem", "+", e => e.Click());
        SaveTimes(cut, "0511", "0541");
        // Another "+" on that day suggests the next slot of the same length.
        On(cut, ".day:first-child a.dayItem", "05:11 تا 05:41", e => { });
        On(cut, ".day:first-child .addDayItem", "+", e => e.Click());
        // A slot from 05:11 to 05:41 lasts 30 minutes, so the next proposal runs from 05:41 to
        // 06:11.
        cut.WaitForAssertion(() => Assert.Equal(new[] { "05:41:00", "06:11:00" }, cut.FindAll(".k-window input.k-maskedtextbox").Select(i => i.GetAttribute("value"))), TimeSpan.FromSeconds(5));
        Command(cut, "Close");
        On(cut, ".day:first-child a.dayItem", "05:11 تا 05:41", e => e.Click());
        cut.WaitForAssertion(() => Assert.Equal("05:11:00", cut.Find(".k-window input.k-maskedtextbox").GetAttribute("value")), TimeSpan.FromSeconds(5));
        SaveTimes(cut, "0612", "0642");
        On(cut, ".day:first-child a.dayItem", "06:12 تا 06:42", e => e.Click());
        // Both the old and the new start are kept, so a second stored slot, whether a duplicate or
        // the old slot left behind, makes Assert.Single fail.
        var slots = new VisitTimeManager().GetAllVisitTime(page.SelectedYear, page.SelectedMonth, 1, 1, 1000, "Date", true).Result.Result
            .Where(s => s.TimeStart is { Hours: 5, Minutes: 11 } or { Hours: 6, Minutes: 12 });
        var slot = new VisitTimeManager().Get(Assert.Single(slots).Id).Result;
        Assert.Equal((new TimeSpan(6, 12, 0), new TimeSpan(6, 42, 0), 1), (slot.TimeStart, slot.TimeEnd, slot.Day));
        cut.WaitForAssertion(() => Assert.Equal("06:12:00", cut.Find(".k-window input.k-maskedtextbox").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Command(cut, "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain(cut.FindAll("a.dayItem"), a => a.TextContent.StartsWith("06:12")), TimeSpan.FromSeconds(5));
    }

    // 1405/02/31 has no Gregorian twin (February 31): the next slot is still proposed on that day.
    [Fact]
    public void Plus_on_a_Persian_day_with_no_Gregorian_twin_proposes_the_next_slot()
    {
        var cut = Open("Clinic/VisitTimes");
        var page = cut.FindComponent<VisitTimeListPage>();
        // The tuple sets year and month in one step on the renderer's dispatcher.
        cut.InvokeAsync(() => (page.Instance.SelectedYear, page.Instance.SelectedMonth) = (1405, 2));
        // Thirty-one cards confirm the month has switched before the last card, day 31, is used.
        cut.WaitForAssertion(() => Assert.Equal(31, cut.FindAll(".day").Count), TimeSpan.FromSeconds(5));
        On(cut, ".day:last-child .addDayItem", "+", e => e.Click());
        SaveTimes(cut, "0900", "0930");
        On(cut, ".day:last-child a.dayItem", "09:00 تا 09:30", e => { });
        On(cut, ".day:last-child .addDayItem", "+", e => e.Click());
        cut.WaitForAssertion(() => Assert.Equal(new[] { "09:30:00", "10:00:00" }, cut.FindAll(".k-window input.k-maskedtextbox").Select(i => i.GetAttribute("value"))), TimeSpan.FromSeconds(5));
    }

    // Persian dates: a card per day of the chosen month, leap Esfand included.
    [Fact]
    public void Day_cards_follow_the_length_of_the_Persian_month()
    {
        var cut = Open("Clinic/VisitTimes");
        var page = cut.FindComponent<VisitTimeListPage>();
        // Months 1 to 6 have 31 days and months 7 to 11 have 30, while Esfand has 30 days in the
        // leap year 1403 and 29 in 1404.
        foreach (var (year, month, days) in new[] { (1404, 1, 31), (1404, 7, 30), (1403, 12, 30), (1404, 12, 29) })
        {
            cut.InvokeAsync(() => (page.Instance.SelectedYear, page.Instance.SelectedMonth) = (year, month));
            cut.WaitForAssertion(() => Assert.Equal(days, cut.FindAll(".day").Count), TimeSpan.FromSeconds(5));
        }
    }
}
