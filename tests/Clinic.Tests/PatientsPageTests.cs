/*
 * Adds a patient whose Persian birth date is typed as eight digits into a masked box. It checks
 * that the date comes back as 1402/05/17 after the save and again after an edit of the last name,
 * then deletes the patient.
 */
using Bunit;

namespace Clinic.Tests;

public class PatientsPageTests : PageTest
{
    public PatientsPageTests(ApiFixture api) : base(api) { }

    // The job, and the Persian birth date: typed as 1402/05/17, saved, shown again as 1402/05/17.
    [Fact]
    public void New_patient_with_a_Persian_birth_date_is_saved_reopened_edited_and_deleted()
    {
        var cut = Open("Clinic/Patients");
        Command(cut, "New");
        Type(cut, "#form-FirstName", "Parvin-902");
        Type(cut, "#form-LastName", "Etesami");
        Type(cut, "input.k-maskedtextbox", "14020517");
        Command(cut, "Save");
        Row(cut, "Parvin-902").DoubleClick();
        // The last name is awaited first so the form has loaded before the date is read without a
        // wait.
        cut.WaitForAssertion(() => Assert.Equal("Etesami", cut.Find("#form-LastName").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Assert.Equal("1402/05/17", cut.Find("input.k-maskedtextbox").GetAttribute("value"));
        Type(cut, "#form-LastName", "Etesami-B");
        Command(cut, "Save");
        Row(cut, "Etesami-B").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("1402/05/17", cut.Find("input.k-maskedtextbox").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Command(cut, "Delete");
        NoRow(cut, "Parvin-902");
    }
}
