/*
 * Adds a specialty with a title and a description area on the Specialties page, reopens and
 * renames it, and deletes it. In between, SpecialtyManager is queried with a search term that no
 * specialty holds.
 */
using Bunit;
using Clinic.Presentation.Data;

namespace Clinic.Tests;

public class SpecialtiesPageTests : PageTest
{
    public SpecialtiesPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public void New_save_edit_and_delete_a_specialty()
    {
        var cut = Open("Clinic/Specialties");
        Command(cut, "New");
        Type(cut, "#form-Title", "Nephrology");
        Type(cut, "textarea#pass", "Kidneys");
        Command(cut, "Save");
        Row(cut, "Nephrology").DoubleClick();
        // The manager sends the search term: a term no specialty holds finds none.
        Assert.Empty(new SpecialtyManager().GetAllSpecialties("Cardio", 1, 100, "Title", true, 0).Result.Result);
        // The description area, found by the id pass, must come back with the typed text.
        cut.WaitForAssertion(() => Assert.Equal("Kidneys", cut.Find("textarea#pass").GetAttribute("value")));
        Type(cut, "#form-Title", "Urology");
        Command(cut, "Save");
        Row(cut, "Urology").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Urology", cut.Find("#form-Title").GetAttribute("value")));
        Command(cut, "Delete");
        NoRow(cut, "Urology");
    }
}
