/*
 * Writes lab result files into the API's transfer folder, searches by national code on the
 * GetTests page, and expects only that code's files to be listed. It then deletes one listed file
 * and views it. It checks that this failure reaches no dispatcher unhandled-exception handler and
 * that viewing another file still shows its PDF.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using System.Reflection;

namespace Clinic.Tests;

public class GetTestsPageTests : PageTest
{
    public GetTestsPageTests(ApiFixture api) : base(api) { }

    [Fact]
    public void The_lab_files_of_a_national_code_are_listed_and_one_is_shown_in_the_viewer()
    {
        var pdf = "%PDF-1.4 result of 0090590590"u8.ToArray();
        File.WriteAllBytes(Path.Combine(Api.Folder, "0090590590-blood.pdf"), pdf);
        File.WriteAllBytes(Path.Combine(Api.Folder, "0090590591-urine.pdf"), new byte[] { 1 });
        File.WriteAllBytes(Path.Combine(Api.Folder, "0090590590-gone.pdf"), pdf);
        var cut = Open("Clinic/GetTests");
        Type(cut, "#SearchQuery", "0090590590");
        On(cut, "button", "دریافت جواب", e => e.Click());
        Row(cut, "0090590590-blood.pdf");
        // There are two rows because blood and gone share the code, while urine's code differs in
        // its last digit.
        Assert.Equal(2, cut.FindAll("tbody tr").Count);
        // Viewing a file gone since the listing throws nothing the host would end the circuit for; the next view works.
        object? lost = null;
        // The dispatcher's UnhandledException event is not public, so its add accessor is called
        // through reflection.
        typeof(Dispatcher).GetEvent("UnhandledException", BindingFlags.NonPublic | BindingFlags.Instance)!.GetAddMethod(true)!
            .Invoke(Renderer.Dispatcher, new object[] { (UnhandledExceptionEventHandler)((_, e) => lost = e.ExceptionObject) });
        File.Delete(Path.Combine(Api.Folder, "0090590590-gone.pdf"));
        On(cut, "tbody tr", "0090590590-gone.pdf", e => e.QuerySelector("button")!.Click());
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".page-overlay")), TimeSpan.FromSeconds(5));
        On(cut, "tbody tr", "0090590590-blood.pdf", e => e.QuerySelector("button")!.Click());
        cut.WaitForAssertion(() => Assert.Equal("data:application/pdf;base64," + Convert.ToBase64String(pdf), cut.Find(".k-window iframe").GetAttribute("src")), TimeSpan.FromSeconds(5));
        Assert.Null(lost);
    }
}
