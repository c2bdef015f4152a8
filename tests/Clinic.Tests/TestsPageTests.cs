using Bunit;

namespace Clinic.Tests;

/// <summary>
/// Adds a test with a title and code on the Tests page and checks that its grid row shows the code.
/// It reopens the test to check the form's code, renames it, reopens it again and deletes it.
/// </summary>
public class TestsPageTests : PageTest
{
    public TestsPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public void New_save_edit_and_delete_a_test()
    {
        var cut = Open("Clinic/Tests");
        Command(cut, "New");
        Type(cut, "#form-Title", "Ferritin");
        Type(cut, "#form-Code", "FER-7");
        Command(cut, "Save");
        Assert.Contains("FER-7", Row(cut, "Ferritin").TextContent);
        Row(cut, "Ferritin").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("FER-7", cut.Find("#form-Code").GetAttribute("value")));
        Type(cut, "#form-Title", "Transferrin");
        Command(cut, "Save");
        Row(cut, "Transferrin").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Transferrin", cut.Find("#form-Title").GetAttribute("value")));
        Command(cut, "Delete");
        NoRow(cut, "Transferrin");
    }
}
