/*
 * Configures the diseases list page. It names DiseaseDetailPage as the detail component, opened as
 * a popup at 50% width. It fetches pages of diseases from a DiseaseManager and registers the New
 * and Edit commands before the base class's own registrations.
 */
using System.Threading.Tasks;
using Clinic.Application.DTO.View.Disease;
using Framework.Common;
using Clinic.Presentation.Data;
using Framework.Presentation.PWAComponents.Command;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using System.Collections.Generic;
using System.Threading;
using Framework.Presentation.PWAComponents.Controls;
using Framework.Presentation.PWAComponents.Components;
using System;

namespace Clinic.PWA.Pages.Diseases
{
    public partial class DiseasesListPage : BaseListComponent<GetAllDiseaseViewDTO>
    {

        /// <summary>
        /// The base list uses this type as the detail page to show for this list.
        /// </summary>
        public override Type DetailComponentType => typeof(DiseaseDetailPage);
        public override bool DetialIsPopup => true;

        public override void SetPopupSize()
        {

            // The width is assigned before the base call runs.
            PopupLargeWidth = "50%";

            base.SetPopupSize();
        }

        public override string GetPageTitle()
        {
            return "بیماریها";
        }

        public override async Task<ServiceResult<List<GetAllDiseaseViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {
            DiseaseManager manager = new DiseaseManager();

            // A null or empty sortBy falls back to "Title", so a grid with no sorted column is
            // ordered by title. IdToFind is passed along with the search, paging and sort
            // arguments.
            return await manager.GetAllDisease(
                searchTerm,
                CurrentPage, pageSize, string.IsNullOrEmpty(sortBy) ? "Title" : sortBy, isAssendinng,
                IdToFind,
                cancellationToken: default
                );
        }
        public override void RegisterCommands()
        {
            // Each command is bound to its own key string, and then the base registrations are
            // added.
            RegisterCommand(NewCommand, "{3818B845-7CBB-4491-98F9-6D03D430870A}");
            RegisterCommand(EditCommand, "{C8E14DFF-21AF-44DF-86EB-E9288C311525}");

            base.RegisterCommands();
        }

    }


}
