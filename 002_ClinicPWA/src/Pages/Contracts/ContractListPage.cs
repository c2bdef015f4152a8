/*
 * Shows contracts in a paged, sortable, single-select grid whose rows come from
 * ContractManager.GetAllContracts. GetData builds that request and falls back to sorting by Title.
 * BuildRenderTree binds the grid's page size, current page and selection to state held by the
 * inherited list component (OldListState, SelectedItems). It also hands read and double-click
 * events to inherited handlers. Contract details open as a popup hosting ContractDetailPage, with
 * the large popup width set to 70%.
 */
using Clinic.Presentation.Data;
using Clinic.Application.DTO.View;
using Clinic.Application.DTO.View.Contract;
using Framework.Presentation.PWAComponents.Controls;
using Framework.Presentation.PWAComponents.Command;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Framework.Common;
using Clinic.Application.DTO;
using System.Threading; // برای CancellationToken
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Framework.Presentation.PWAComponents.Components;
using Clinic.Application.DTO.Edit.BloodType;
namespace Clinic.PWA.Pages.Contracts
{
    /// <summary>
    /// Extends ContractServiceDTO with a nullable Title and an IsUpdated flag.
    /// </summary>
    public class CustomContractServiceDTO : ContractServiceDTO
    {
        public string? Title { get; set; }
        public bool IsUpdated { get; set; }
    }
    public class ContractListPage:BaseListComponent<GetAllContractViewDTO>
    {

        public override bool DetialIsPopup => true;
        /// <summary>
        /// The width is assigned before the base implementation runs, so the base sizing sees 70%
        /// already set.
        /// </summary>
        public override void SetPopupSize()
        {
            PopupLargeWidth = "70%";
            base.SetPopupSize();
        }

        public override string GetPageTitle() => "قراردادها";
        public override async Task<ServiceResult<List<GetAllContractViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {
            var manager = new ContractManager();
            // An empty or null sortBy falls back to Title, so an unsorted first load orders by
            // Title. IdToFind is passed through as itemToFind.
            return await manager.GetAllContracts(
                searchTerm: searchTerm,
                pageNumber: CurrentPage,
                pageSize: pageSize,
                orderBy: string.IsNullOrEmpty(sortBy) ? "Title" : sortBy,
                isAssending: isAssendinng,
                itemToFind: IdToFind
            );
        }

        public override void RegisterCommands()
        {
            // Both commands are registered under fixed identifier strings, and only then does the
            // base registration run.
            RegisterCommand(NewCommand, "{7CD98F5A-8FA9-424E-AD02-2936C2007C39}");
            RegisterCommand(EditCommand, "{CF51D569-3082-40A9-A17E-3B9AD7DDD3E3}");
            base.RegisterCommands();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals per source position, as Blazor's render-tree
            // diffing expects. Gaps in the numbering do no harm.
            builder.OpenComponent<FenvitorGrid<GetAllContractViewDTO>>(0);
            builder.AddComponentParameter(1, "SelectionMode", GridSelectionMode.Single);
            builder.AddComponentParameter(2, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddComponentParameter(3, "OnRowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowDoubleClickHandler));
            builder.AddComponentParameter(4, "Pageable", true);
            builder.AddComponentParameter(5, "PageSize", OldListState.PageSize);
            builder.AddComponentParameter(6, "Sortable", true);
            builder.AddComponentParameter(7, "SelectedItems", SelectedItems);
            // New selections are written straight back to SelectedItems, making selection a
            // two-way binding with the grid.
            builder.AddComponentParameter(8, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<GetAllContractViewDTO>>(this, value => { SelectedItems = value; }));
            builder.AddComponentParameter(9, "Page", OldListState.CurrentPage);
            // Page changes are stored in OldListState.CurrentPage, the same value fed into the
            // Page parameter above.
            builder.AddComponentParameter(10, "PageChanged", EventCallback.Factory.Create<int>(this, value => { OldListState.CurrentPage = value; }));
            builder.AddAttribute(11, "GridToolBarTemplate", (RenderFragment)(toolbar =>
            {
                toolbar.AddMarkupContent(12, "<span class=\"k-toolbar-spacer\"></span>");
                toolbar.OpenComponent<GridSearchBox>(13);
                toolbar.AddComponentParameter(14, "Placeholder", "عبارت جستجو ");
                toolbar.AddComponentParameter(15, "Width", "250px");
                // The search box uses a 1000 ms debounce, so a search fires only after typing
                // pauses.
                toolbar.AddComponentParameter(16, "DebounceDelay", 1000);
                toolbar.CloseComponent();
            }));
            builder.AddAttribute(17, "GridColumns", (RenderFragment)(columns =>
            {
                // Field values are property names of GetAllContractViewDTO matched by string, so
                // renaming a property breaks its column without a compile error.
                columns.OpenComponent<GridColumn>(18);
                columns.AddComponentParameter(19, "Field", "Code");
                columns.AddComponentParameter(20, "Title", "کد");
                columns.CloseComponent();
                columns.OpenComponent<GridColumn>(22);
                columns.AddComponentParameter(23, "Field", "Title");
                columns.AddComponentParameter(24, "Title", "عنوان");
                columns.CloseComponent();
                columns.OpenComponent<GridColumn>(26);
                columns.AddComponentParameter(27, "Field", "Franchise");
                columns.AddComponentParameter(28, "Title", "فرانشیز");
                columns.CloseComponent();
                columns.OpenComponent<GridColumn>(30);
                columns.AddComponentParameter(31, "Field", "ProfessionalK");
                columns.AddComponentParameter(32, "Title", "K حرفه ای");
                columns.CloseComponent();
                columns.OpenComponent<GridColumn>(34);
                columns.AddComponentParameter(35, "Field", "TechnicalK");
                columns.AddComponentParameter(36, "Title", "K فنی");
                columns.CloseComponent();
            }));
            // Keeps the rendered grid instance in MainGridRef so inherited code can reach it.
            builder.AddComponentReferenceCapture(37, value => { MainGridRef = (FenvitorGrid<GetAllContractViewDTO>)value; });
            builder.CloseComponent();
        }

        /// <summary>
        /// Names the component type that the detail popup renders.
        /// </summary>
        public override Type DetailComponentType => typeof(ContractDetailPage);
    }
}
