/*
 * Covers a drug's add, edit and delete on the Drugs page. It also checks that the list grid's
 * search, column sort and pager reach DrugManager and are applied to the data.
 */
using Bunit;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Presentation.Data;
using FrameworkPresentation.Shared;

namespace Clinic.Tests;

public class DrugsPageTests : PageTest
{
    public DrugsPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public void New_save_edit_and_delete_a_drug()
    {
        var cut = Open("Clinic/Drugs");
        Command(cut, "New");
        Type(cut, "#form-Title", "Warfarin");
        Type(cut, "#form-NationalCode", "NC-4411");
        Command(cut, "Save");
        Assert.Contains("NC-4411", Row(cut, "Warfarin").TextContent);
        Row(cut, "Warfarin").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("NC-4411", cut.Find("#form-NationalCode").GetAttribute("value")));
        Type(cut, "#form-Title", "Heparin");
        Command(cut, "Save");
        Row(cut, "Heparin").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Heparin", cut.Find("#form-Title").GetAttribute("value")));
        Command(cut, "Delete");
        NoRow(cut, "Heparin");
    }

    // The list grid's search text, sort column and page reach the manager.
    [Fact]
    public async Task Grid_search_sort_and_pager_reach_the_manager()
    {
        // Zgrid 01..12 with codes in the other order, and a row the search leaves out.
        for (var i = 0; i <= 12; i++)
            await new DrugManager().CreateOrUpdate(new DrugDTO { Title = i == 0 ? "Zother" : $"Zgrid {i:D2}", Code = $"K{13 - i:D2}" }, FormState.Create, default);
        var cut = Open("Clinic/Drugs");
        var titles = () => cut.FindAll("tbody tr").Select(r => r.Children[0].TextContent).ToList();
        // As i runs from 0 to 12, Zgrid 01 through Zgrid 12 get codes K12 down to K01 and Zother
        // gets K13, so the search leaves 12 rows.
        cut.Find("input.k-searchbox").Input("Zgrid");
        cut.WaitForAssertion(() => Assert.Equal("12", cut.Find(".k-pager-info").TextContent), TimeSpan.FromSeconds(5));
        cut.FindAll("th").First(h => h.TextContent.Trim() == "کد").Click();
        // Sorting by code ascending puts K01 first, and K01 belongs to Zgrid 12.
        cut.WaitForAssertion(() => Assert.Equal("Zgrid 12", titles()[0]));
        cut.Find(".k-pager-next").Click();
        // With the 10 rows a page these numbers imply, page two holds codes K11 and K12, which are
        // Zgrid 02 and then Zgrid 01.
        cut.WaitForAssertion(() => Assert.Equal(new[] { "Zgrid 02", "Zgrid 01" }, titles()));
    }
}
