/*
 * Adds a country, reopens it by double-clicking its row, renames it, and checks the new title
 * after another reopen before deleting it; each reopen waits for the form's title box to fill.
 */
using Bunit;

namespace Clinic.Tests;

public class CountryPageTests : PageTest
{
    public CountryPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public void New_save_edit_and_delete_a_country()
    {
        var cut = Open("Clinic/Country");
        Command(cut, "New");
        Type(cut, "#form-Title", "Atlantis");
        Command(cut, "Save");
        Row(cut, "Atlantis").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Atlantis", cut.Find("#form-Title").GetAttribute("value")));
        Type(cut, "#form-Title", "Lemuria");
        Command(cut, "Save");
        Row(cut, "Lemuria").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Lemuria", cut.Find("#form-Title").GetAttribute("value")));
        Command(cut, "Delete");
        NoRow(cut, "Lemuria");
    }
}
