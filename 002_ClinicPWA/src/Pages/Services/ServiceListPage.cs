/*
 * Shows the clinic's services in a single-select, pageable, sortable Telerik-based grid with a
 * debounced search box, and opens a service's details in a popup. The grid's OnRead callback goes
 * to the inherited ReadItems, while GetData is this page's override that fetches rows from
 * ServiceManager. Paging state and selection are two-way bound to OldListState and SelectedItems.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Clinic.Application.DTO.View.Service;
using Clinic.Presentation.Data;
using Framework.Common;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace Clinic.PWA.Pages.Services
{
    public class ServiceListPage
        : BaseListComponent<GetAllServiceViewDTO>
    {
        /// <summary>
        /// Together with DetailComponentType, this makes the detail view open as ServiceDetailPage
        /// in a popup rather than as a separate page.
        /// </summary>
        public override bool DetialIsPopup => true;

        public override void SetPopupSize()
        {
            // The width is assigned before the base call, so it is already set when the base
            // method runs.
            PopupLargeWidth = "70%";
            base.SetPopupSize();
        }

        public override string GetPageTitle() { return "خدمات"; }

        public override async Task<ServiceResult<List<GetAllServiceViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {

            // An empty or null sortBy falls back to "Title". For example, ("", ascending) becomes
            // ("Title", ascending). The page number comes from CurrentPage, and IdToFind is
            // forwarded with the search term.
            return await new ServiceManager().GetAllServices(searchTerm, CurrentPage, pageSize, string.IsNullOrEmpty(sortBy) ? "Title" : sortBy, isAssendinng, IdToFind, default);

        }

        public override void RegisterCommands()
        {
            // The new and edit commands are registered under fixed identifier strings before the
            // base registration runs.
            RegisterCommand(NewCommand, "{30BC0706-2041-4A19-944B-EEA256D6C49A}");
            RegisterCommand(EditCommand, "{DD4A7A9D-B3A7-42EE-8BC3-041A5296CBCA}");

            base.RegisterCommands();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Render tree sequence numbers are hard-coded constants so Blazor's diffing can match
            // frames between renders. Do not compute them or reuse them.
            __builder.OpenComponent<FenvitorGrid<GetAllServiceViewDTO>>(0);
            __builder.AddComponentParameter(1, "SelectionMode", Telerik.Blazor.GridSelectionMode.Single);
            __builder.AddComponentParameter(2, "OnRead", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Telerik.Blazor.Components.GridReadEventArgs>(this, ReadItems));
            __builder.AddComponentParameter(3, "OnRowDoubleClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Telerik.Blazor.Components.GridRowClickEventArgs>(this, OnRowDoubleClickHandler));

            __builder.AddComponentParameter(4, "Pageable", true);

            // Page size and current page come from OldListState, so the grid reopens at the stored
            // paging position.
            __builder.AddComponentParameter(5, "PageSize", OldListState.PageSize);

            __builder.AddComponentParameter(6, "Sortable", true);

            __builder.AddComponentParameter(7, "SelectedItems", SelectedItems);

            // This is two-way binding: the grid's selection change writes back into SelectedItems,
            // which the next render passes in again.
            __builder.AddComponentParameter(8, "SelectedItemsChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.IEnumerable<Clinic.Application.DTO.View.Service.GetAllServiceViewDTO>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => SelectedItems = __value, SelectedItems)));

            __builder.AddComponentParameter(9, "Page", OldListState.CurrentPage);

            // Each page change is stored in OldListState.CurrentPage, which the Page parameter
            // above reads back.
            __builder.AddComponentParameter(10, "PageChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => OldListState.CurrentPage = __value, OldListState.CurrentPage)));

            __builder.AddAttribute(11, "GridToolBarTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.AddMarkupContent(12, "<span class=\"k-toolbar-spacer\"></span>\r\n        ");
                __builder2.OpenComponent<GridSearchBox>(13);
                __builder2.AddComponentParameter(14, "Placeholder", "عبارت جستجو ");
                __builder2.AddComponentParameter(15, "Width", "250px");
                // The search waits 1000 ms after typing stops before it fires.
                __builder2.AddComponentParameter(16, "DebounceDelay", 1000);
                __builder2.CloseComponent();
            }));
            __builder.AddAttribute(17, "GridColumns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                // Each column's Field must match a property name of GetAllServiceViewDTO, or the
                // grid cannot bind that column.
                __builder2.OpenComponent<GridColumn>(18);
                __builder2.AddComponentParameter(19, "Field", "Code");
                __builder2.AddComponentParameter(20, "Title", "کد");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(21, "\r\n        ");
                __builder2.OpenComponent<GridColumn>(22);
                __builder2.AddComponentParameter(23, "Field", "Title");
                __builder2.AddComponentParameter(24, "Title", "عنوان");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(25, "\r\n        ");
                __builder2.OpenComponent<GridColumn>(26);
                __builder2.AddComponentParameter(27, "Field", "NationalCode");
                __builder2.AddComponentParameter(28, "Title", "کد ملی");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(29, "\r\n        ");
                __builder2.OpenComponent<GridColumn>(30);
                __builder2.AddComponentParameter(31, "Field", "InternationalCode1");
                __builder2.AddComponentParameter(32, "Title", "کد بین المللی 1");
                __builder2.CloseComponent();
            }));
            // MainGridRef is cast to TelerikGrid, so this cast throws if FenvitorGrid stops
            // deriving from TelerikGrid<GetAllServiceViewDTO>.
            __builder.AddComponentReferenceCapture(33, (__value) => { MainGridRef = (Telerik.Blazor.Components.TelerikGrid<Clinic.Application.DTO.View.Service.GetAllServiceViewDTO>)__value; });
            __builder.CloseComponent();
        }


        public override Type DetailComponentType { get; } = typeof(ServiceDetailPage);
    }
}
