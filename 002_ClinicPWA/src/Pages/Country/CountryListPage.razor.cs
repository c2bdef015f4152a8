/*
 * Lists countries in a paged grid, loading each page from CountryManager and opening
 * CountryDetailPage as a popup.
 */
using Clinic.Application.DTO.View.Country;
using Clinic.Presentation.Data;
using Framework.Common;
using Framework.Presentation.PWAComponents.Components;

namespace Clinic.PWA.Pages.Country;

public partial class CountryListPage : BaseListComponent<GetAllCountryViewDTO>
{
    public override bool DetialIsPopup => true;

    /// <summary>
    /// The large popup width is set before the base sizing runs.
    /// </summary>
    public override void SetPopupSize()
    {
        PopupLargeWidth = "50%";
        base.SetPopupSize();
    }

    public override string GetPageTitle() => "کشورها";

    /// <summary>
    /// A null or empty sortBy falls back to ordering by Title, and IdToFind is passed along as
    /// itemToFind.
    /// </summary>
    public override async Task<ServiceResult<List<GetAllCountryViewDTO>>>
        GetData(
        string? searchTerm,
        int pageNumber,
        int pageSize,
        string? sortBy,
        bool isAssendinng,
        CancellationToken cancellationToken) =>
        await new CountryManager().GetAllCountry(
            searchTerm: searchTerm,
            pageNumber: CurrentPage,
            pageSize: pageSize,
            orderBy: string.IsNullOrEmpty(sortBy) ? "Title" : sortBy,
            isAssending: isAssendinng,
            itemToFind: IdToFind);

    /// <summary>
    /// Adds the new and edit commands, each keyed by its GUID string, before the base registration
    /// runs.
    /// </summary>
    public override void RegisterCommands()
    {
        RegisterCommand(NewCommand, "{415AC715-F8E7-479D-8F1D-911E1D20A149}");
        RegisterCommand(EditCommand, "{915D2C1D-03E0-44D8-AB12-25BFCAFFE7AA}");
        base.RegisterCommands();
    }

    public override Type DetailComponentType => typeof(CountryDetailPage);
}
