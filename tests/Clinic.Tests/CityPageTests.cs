/*
 * Creates two countries directly through CountryManager, then works the City page as a user would.
 * A city is added under the first country, reopened, moved to the second country under a new
 * title, saved again and deleted. Pick waits for the wanted option before changing the select,
 * since the country list may not be rendered when the detail opens.
 */
using Bunit;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Presentation.Data;
using Framework.Presentation.PWAComponents.Controls;
using FrameworkPresentation.Shared;

namespace Clinic.Tests;

public class CityPageTests : PageTest
{
    public CityPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public async Task New_save_edit_and_delete_a_city_of_a_country()
    {
        foreach (var title in new[] { "Elbonia", "Freedonia" })
            await new CountryManager().CreateOrUpdate(new CountryDTO { Title = title }, FormState.Create, default);
        var cut = Open("Clinic/City");
        Command(cut, "New");
        Pick(cut, "Elbonia");
        Type(cut, "#form-Title", "Ogden");
        Command(cut, "Save");
        Assert.Contains("Elbonia", Row(cut, "Ogden").TextContent);
        Row(cut, "Ogden").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Ogden", cut.Find("#form-Title").GetAttribute("value")));
        // Reopening must also select the saved country in the drop-down, not just show it in the
        // grid row.
        Assert.Equal("Elbonia", cut.Find("select#country option[selected]").TextContent);
        Pick(cut, "Freedonia");
        Type(cut, "#form-Title", "Provo");
        Command(cut, "Save");
        Assert.Contains("Freedonia", Row(cut, "Provo").TextContent);
        Row(cut, "Provo").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Provo", cut.Find("#form-Title").GetAttribute("value")));
        Command(cut, "Delete");
        NoRow(cut, "Provo");
    }

    // Chooses the country in the detail's drop-down.
    static void Pick(IRenderedComponent<PageContainer> cut, string country)
    {
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("select#country option"), o => o.TextContent == country));
        // Change is given the option's value attribute, because a select's change event carries
        // the value rather than the shown text.
        cut.Find("select#country").Change(cut.FindAll("select#country option").First(o => o.TextContent == country).GetAttribute("value"));
    }
}
