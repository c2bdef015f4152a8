using Bunit;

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
        cut.WaitForAssertion(() => Assert.Equal("Kidneys", cut.Find("textarea#pass").GetAttribute("value")));
        Type(cut, "#form-Title", "Urology");
        Command(cut, "Save");
        Row(cut, "Urology").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Urology", cut.Find("#form-Title").GetAttribute("value")));
        Command(cut, "Delete");
        NoRow(cut, "Urology");
    }
}
