/*
 * Declares a list page over drug view rows whose render tree is empty, so it draws nothing.
 */
using Framework.Presentation.PWAComponents.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Clinic.PWA.Pages.Filing
{
    public class FilingListPage : BaseListComponent<Application.DTO.View.Drug.GetAllDrugViewDTO>
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }
    }
}
