/*
 * Creates a service directly through ServiceManager, then adds a contract on the Contracts page
 * and sets that service's approved price in the contract's services grid. The contract is saved,
 * reopened, given a new price and saved again. The second price is read back through
 * ContractManager, and the contract is then deleted.
 */
using Bunit;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Presentation.Data;
using Framework.Presentation.PWAComponents.Controls;
using FrameworkPresentation.Shared;

namespace Clinic.Tests;

public class ContractsPageTests : PageTest
{
    public ContractsPageTests(ApiFixture api) : base(api) { }

    // Edits in place the approved price (third column) of the service's row in the contract's services grid.
    static void SetPrice(IRenderedComponent<PageContainer> cut, string service, string price)
    {
        // The cell's editor input appears only after the click, so it is awaited separately.
        On(cut, ".k-window tbody tr", service, r => r.Children[2].Click());
        cut.WaitForElement(".k-window tbody td input").Change(price);
    }

    [Fact]
    public void Service_prices_edited_in_the_grid_are_saved_with_the_contract()
    {
        var service = new ServiceManager().CreateOrUpdate(new ServiceDTO { Code = "S-903", Title = "Checkup-903" }, FormState.Create, default).Result.Result.Id;
        var cut = Open("Clinic/Contracts");
        Command(cut, "New");
        Type(cut, "#form-Title", "Insurer-903");
        SetPrice(cut, "Checkup-903", "1500");
        Command(cut, "Save");
        Row(cut, "Insurer-903").DoubleClick();
        cut.WaitForAssertion(() => Assert.Contains("1500", cut.FindAll(".k-window tbody tr").First(r => r.TextContent.Contains("Checkup-903")).Children[2].TextContent), TimeSpan.FromSeconds(5));
        SetPrice(cut, "Checkup-903", "1750");
        Command(cut, "Save");
        // Single needs exactly one contract matching Insurer-903, so the second save must update
        // the contract rather than add another.
        var id = new ContractManager().GetAllContracts("Insurer-903", 1, 10, "Title", true, 0).Result.Result.Single().Id;
        // This is the price of the service created at the start, compared as the decimal 1750.
        Assert.Equal(1750m, new ContractManager().Get(id, default).Result.ContractServices.Single(s => s.ServiceId == service).ApprovedPrice);
        Row(cut, "Insurer-903").DoubleClick();
        cut.WaitForAssertion(() => Assert.Equal("Insurer-903", cut.Find("#form-Title").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Command(cut, "Delete");
        NoRow(cut, "Insurer-903");
    }
}
