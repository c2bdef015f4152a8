/*
 * Shows all specialties in a list and opens SpecialityDetailPage as a popup for new or edited
 * rows. Loading goes through SpecialtyManager with fixed search and page-size values, and only New
 * and Edit commands are added here.
 */
using Clinic.Application.DTO.View.Specialty;

using Clinic.Presentation.Data;


using Framework.Common;
using Framework.Presentation.PWAComponents.Components;

using Telerik.Blazor.Components;

namespace Clinic.PWA.Pages.Specialties
{
    public partial class SpecialityListPage : BaseListComponent<GetAllSpecialtyViewDTO>
    {
        public override bool DetialIsPopup
        {
            get { return true; }
        }

        public override Type DetailComponentType { get; } = typeof(SpecialityDetailPage);

        public override string GetPageTitle()
        {
            return "تخصص ها";
        }

        public override async Task<ServiceResult<List<GetAllSpecialtyViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {
            // The searchTerm, pageNumber and pageSize arguments are ignored: an empty search,
            // CurrentPage and a 5000 page size are used instead. An empty or null sortBy falls
            // back to "Title", while a sortBy of "Code" is passed through unchanged.
            return await new SpecialtyManager().GetAllSpecialties("", CurrentPage, 5000, string.IsNullOrEmpty(sortBy) ? "Title" : sortBy, isAssendinng, IdToFind);
        }

        public override void RegisterCommands()
        {
            RegisterCommand(NewCommand, "{6054FAFF-6B8D-4E3F-A1FD-DB8ECF1C65E8}");
            RegisterCommand(EditCommand, "{FA464D12-0EB7-4C19-BCB4-A18F46903C19}");
            base.RegisterCommands();
        }

    }
}
