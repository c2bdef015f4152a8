/*
 * Drives the Clinic/Visits page with bUnit through one booking round trip. A slot and a patient
 * are first created through the managers. The slot is then picked in the rendered calendar, the
 * patient is found by national code and chosen, and the visit is saved. The stored visit is read
 * back through the managers, reopened from the slot's visit list, edited, and checked again.
 */
using Bunit;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.Edit.Patient;
using Clinic.Presentation.Data;
using FrameworkPresentation.Shared;

namespace Clinic.Tests;

public class VisitsPageTests : PageTest
{
    public VisitsPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public void A_visit_is_booked_in_a_slot_for_a_patient_found_by_national_code()
    {
        // A slot on the 2nd of the current Persian month (the VisitTimes test uses the 1st).
        var pc = new System.Globalization.PersianCalendar();
        // Year and month come from today's Persian date, and every Persian month has a 2nd day, so
        // the date built below is always valid.
        var (year, month) = (pc.GetYear(DateTime.Today), pc.GetMonth(DateTime.Today));
        var slot = new VisitTimeDTO { Date = pc.ToDateTime(year, month, 2, 0, 0, 0, 0), Year = year, Month = month, Day = 2, TimeStart = new(7, 13, 0), TimeEnd = new(7, 43, 0) };
        // The first Result waits for the task and the second holds the payload; the new id is
        // written back so later lookups by slot.Id find this slot.
        slot.Id = new VisitTimeManager().CreateOrUpdate(slot, FormState.Create, default).Result.Result.Id;
        var patient = new PatientManager().CreateOrUpdate(new PatientDTO { FirstName = "Hafez-904", LastName = "Shirazi", NationalCode = "0090490490" }, FormState.Create, default).Result.Result.Id;
        // The appointments entry has a menu id of its own (the work calendar's differs).
        var ids = MenuCommands().Select(c => c.ID).ToList();
        // Fails if any two menu commands share an id.
        Assert.Equal(ids.Count, ids.Distinct().Count());
        var cut = Open("Clinic/Visits");
        On(cut, "a.dayItem", "07:13 تا 07:43", e => e.Click());
        // The window shows the slot's start time in Persian digits, so waiting for it keeps the
        // next steps from typing into an empty dialog.
        cut.WaitForAssertion(() => Assert.Contains("۰۷:۱۳", cut.Find(".k-window").TextContent), TimeSpan.FromSeconds(5)); // the slot is loaded
        // A code that nobody has opens no patient window and shows "-" as the file number at once.
        On(cut, ".k-window input#SearchQuery:not([disabled])", "", e => e.Change("9999999999"));
        On(cut, ".k-window button", "جستجو", e => e.Click());
        cut.WaitForAssertion(() => Assert.Equal("-", cut.Find(".k-window input#SearchQuery[disabled]").GetAttribute("value")), TimeSpan.FromSeconds(5));
        On(cut, ".k-window input#SearchQuery:not([disabled])", "", e => e.Change("0090490490"));
        On(cut, ".k-window button", "جستجو", e => e.Click());
        // Ticking the row's input marks the patient; the footer button then confirms the choice.
        On(cut, ".k-window tbody tr", "Hafez-904", e => e.QuerySelector("input")!.Change(true));
        On(cut, ".k-window-footer button", "انتخاب", e => e.Click());
        cut.WaitForAssertion(() => Assert.Equal("Shirazi", cut.Find("#form-LastName").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Type(cut, "#form-Description", "first visit");
        Command(cut, "Save");
        // "(1)" beside the slot's time range is its visit count after the save.
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".dayItems li"), li => li.TextContent.Contains("07:13 تا 07:43") && li.TextContent.Contains("(1)")), TimeSpan.FromSeconds(5));
        // Assert.Single fails if the slot holds zero visits or more than one.
        var visit = Assert.Single(new VisitTimeManager().GetAllVisitTimeVisit(slot.Year, slot.Month, slot.Day, 1, 1000, "Date", true, 0).Result.Result.Single(s => s.Id == slot.Id).Visits);
        var saved = new VisitManager().Get(visit.Id).Result;
        Assert.Equal((patient, "Hafez-904", "first visit", slot.Id), (saved.PatientId, saved.FirstName, saved.Description, saved.VisitTimeId));
        // The slot's visits open in a window; the booked one is opened, changed and saved again.
        On(cut, "a.dayItem", "(1)", e => e.Click());
        On(cut, ".k-window a.dayItem", "مشاهده", e => e.Click());
        cut.WaitForAssertion(() => Assert.Equal("first visit", cut.Find("#form-Description").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Type(cut, "#form-Description", "second visit");
        Command(cut, "Save");
        // The database read below runs only after every window has closed.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".k-window")), TimeSpan.FromSeconds(5));
        Assert.Equal("second visit", new VisitManager().Get(visit.Id).Result.Description);
    }
}
