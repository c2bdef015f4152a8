/*
 * Adds a disease, reopens its row and renames it, then confirms the new title survives a second
 * reopen before deleting it; the form is awaited because it fills in after the double-click.
 */
using Bunit;

namespace Clinic.Tests;

public class DiseasesPageTests : PageTest
{
    public DiseasesPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public void New_save_edit_and_delete_a_disease()
    {
        var cut = Open("Clinic/Diseases");
        Command(cut, "New");
        Type(cut, "#form-Title", "Scurvy");
        Command(cut, "Save");
        Row(cut, "Scurvy").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Scurvy", cut.Find("#form-Title").GetAttribute("value")));
        Type(cut, "#form-Title", "Rickets");
        Command(cut, "Save");
        Row(cut, "Rickets").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Rickets", cut.Find("#form-Title").GetAttribute("value")));
        Command(cut, "Delete");
        NoRow(cut, "Rickets");
    }
}
