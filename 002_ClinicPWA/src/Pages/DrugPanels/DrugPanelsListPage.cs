/*
 * Lists drug panels in a paged, sortable grid and opens DrugPanelDetailPage in a popup for viewing
 * or editing a row. The base list component calls GetData with the search, paging and sort values,
 * and DrugPanelManager fetches the page. The popup is set to half the width of the viewport and to
 * open only after the sizing override runs. Only the New and Edit commands are registered.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Clinic.Presentation.Data;
using Clinic.Application.DTO.View.DrugPanel;
using Telerik.Blazor.Components;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Controls;
using Clinic.Application.DTO.Edit.BloodType;
using Framework.Common;

namespace Clinic.PWA.Pages.DrugPanels;

public partial class DrugPanelsListPage : BaseListComponent<GetAllDrugPanelViewDTO>
{
    /// <summary>
    /// The base list uses this type to build the detail view for a row.
    /// </summary>
    public override Type DetailComponentType { get; } = typeof(DrugPanelDetailPage);

    public override bool DetialIsPopup => true;

    public override void SetPopupSize()
    {
        // The width is set before the base call so the base sizing logic already sees the new
        // value.
        PopupLargeWidth = "50%";
        base.SetPopupSize();
    }

    public override string GetPageTitle()
    {
        return "دارو ها";
    }

    public override async Task<ServiceResult<List<GetAllDrugPanelViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
    {
        // An empty or null sortBy falls back to "Code", so "" sorts by Code and "Name" is passed
        // through unchanged. IdToFind is forwarded along with the paging values.
        return await new DrugPanelManager().GetAllDrugPanel(searchTerm, CurrentPage, pageSize,
         string.IsNullOrEmpty(sortBy) ? "Code" : sortBy, isAssendinng, IdToFind);
    }

    public override void RegisterCommands()
    {
        // New and Edit are registered with their keys before the base registrations run.
        RegisterCommand(NewCommand, "{C709E3E4-7DF0-43F0-B897-DAC386C2D326}");
        RegisterCommand(EditCommand, "{E1D957B3-6F27-4CE1-8988-CFFE5C97854D}");
        base.RegisterCommands();
    }

}
