/*
 * Adds a service with a code, title and decimal factor, and checks that 2.5 comes back as typed.
 * It then renames the service, checks that its code is kept, and deletes it.
 */
using Bunit;

namespace Clinic.Tests;

public class ServicesPageTests : PageTest
{
    public ServicesPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public void New_save_edit_and_delete_a_service()
    {
        var cut = Open("Clinic/Services");
        Command(cut, "New");
        Type(cut, "#form-Code", "SV-901");
        Type(cut, "#form-Title", "Sonography-901");
        // A decimal typed as 2.5 must read back as the same text after reopening.
        Type(cut, "#form-TechnicalKfactor", "2.5");
        Command(cut, "Save");
        Row(cut, "Sonography-901").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("2.5", cut.Find("#form-TechnicalKfactor").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Type(cut, "#form-Title", "Radiology-901");
        Command(cut, "Save");
        Row(cut, "Radiology-901").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("SV-901", cut.Find("#form-Code").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Command(cut, "Delete");
        NoRow(cut, "Radiology-901");
    }
}
