/*
 * Lists patient files in a paged, sortable and searchable Telerik grid, and opens them in a
 * PatientDetailPage popup at half the screen width. The grid's reads go to the inherited
 * ReadItems, and GetData fetches rows from PatientManager, sorting by file number when no sort
 * column is given. Selection and the current page are written back to SelectedItems and
 * OldListState, so the grid and the base class share them. The rendered grid is captured in
 * MainGridRef.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Clinic.Application.DTO.View.Patient;
using Clinic.PWA.Pages.Patients;
using Clinic.Presentation.Data;
using Framework.Common;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Type = System.Type;

namespace Clinic.PWA.Pages.Patients
{
    public class PatientsListPage : BaseListComponent<GetAllPatientViewDTO>
    {
        /// <summary>
        /// Together with DetailComponentType, this tells the base to show details in a popup and
        /// which component to place in it.
        /// </summary>
        public override bool DetialIsPopup => true;
        public override Type DetailComponentType { get; } = typeof(PatientDetailPage);

        public override void SetPopupSize()
        {
            // The width is set before base.SetPopupSize runs, so the base works with the 50%
            // value.
            PopupLargeWidth = "50%";
            base.SetPopupSize();
        }

        public override string GetPageTitle()
        {
            return "پرونده بیماران";
        }

        /// <summary>
        /// A null or empty sortBy falls back to "AutomaticFileNumber": a load with no column
        /// clicked sorts by file number in the isAssendinng direction, while a click on LastName
        /// passes "LastName" through. IdToFind is passed as itemToFind.
        /// </summary>
        public override async Task<ServiceResult<List<GetAllPatientViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {


            return await new PatientManager().GetAllPatient(searchTerm, CurrentPage, pageSize,
                string.IsNullOrEmpty(sortBy) ? "AutomaticFileNumber" : sortBy,
                isAssendinng,
                itemToFind: IdToFind);
        }

        public override void RegisterCommands()
        {
            // NewCommand and EditCommand are bound to fixed GUID keys, used as given, before the
            // base registers its own commands.
            RegisterCommand(NewCommand, "{FE6D908F-D1A0-4D02-A228-9FFB0C04D366}");
            RegisterCommand(EditCommand, "{9440EDE1-B7DD-4568-8BA4-C62F3EEF7618}");
            base.RegisterCommands();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers run from 0 to 29 across the grid and its nested fragments; keep
            // them unique literals so diffing stays stable.
            builder.OpenComponent<FenvitorGrid<GetAllPatientViewDTO>>(0);
            builder.AddComponentParameter(1, "SelectionMode", GridSelectionMode.Single);
            // With OnRead, the grid asks the inherited ReadItems for each page instead of holding
            // a full data list.
            builder.AddComponentParameter(2, "OnRead",
                EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddComponentParameter(3, "OnRowDoubleClick",
                EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowDoubleClickHandler));
            builder.AddComponentParameter(4, "Pageable", true);
            // Page size and page come from OldListState, and PageChanged writes each new page back
            // there, so the list state keeps the grid's paging position.
            builder.AddComponentParameter(5, "PageSize", OldListState.PageSize);
            builder.AddComponentParameter(6, "Sortable", true);
            builder.AddComponentParameter(7, "SelectedItems", SelectedItems);
            // Writing the selection back keeps SelectedItems in step with the grid; single
            // selection limits it to at most one patient.
            builder.AddComponentParameter(8, "SelectedItemsChanged",
                EventCallback.Factory.Create<IEnumerable<GetAllPatientViewDTO>>(this,
                    value => SelectedItems = value));
            builder.AddComponentParameter(9, "Page", OldListState.CurrentPage);
            builder.AddComponentParameter(10, "PageChanged",
                EventCallback.Factory.Create<int>(this, value => OldListState.CurrentPage = value));
            builder.AddAttribute(11, "GridToolBarTemplate", (RenderFragment)(toolbarBuilder =>
            {
                toolbarBuilder.AddMarkupContent(12, "<span class=\"k-toolbar-spacer\"></span>\r\n        ");
                toolbarBuilder.OpenComponent<GridSearchBox>(13);
                toolbarBuilder.AddComponentParameter(14, "Placeholder", "عبارت جستجو ");
                toolbarBuilder.AddComponentParameter(15, "Width", "250px");
                // The search box waits 1000 ms after the last keystroke before it applies the
                // search.
                toolbarBuilder.AddComponentParameter(16, "DebounceDelay", 1000);
                toolbarBuilder.CloseComponent();
            }));
            builder.AddAttribute(17, "GridColumns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<GridColumn>(18);
                // Field names must match GetAllPatientViewDTO properties; AutomaticFileNumber is
                // also GetData's default sort key.
                columnsBuilder.AddComponentParameter(19, "Field", "AutomaticFileNumber");
                columnsBuilder.AddComponentParameter(20, "Title", "شماره پرونده");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(21, "\r\n        ");
                columnsBuilder.OpenComponent<GridColumn>(22);
                columnsBuilder.AddComponentParameter(23, "Field", "FirstName");
                columnsBuilder.AddComponentParameter(24, "Title", "نام");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(25, "\r\n        ");
                columnsBuilder.OpenComponent<GridColumn>(26);
                columnsBuilder.AddComponentParameter(27, "Field", "LastName");
                columnsBuilder.AddComponentParameter(28, "Title", "نام خانوادگی");
                columnsBuilder.CloseComponent();
            }));
            // Stores the rendered grid in MainGridRef so the base can reach it.
            builder.AddComponentReferenceCapture(29, value => MainGridRef = (FenvitorGrid<GetAllPatientViewDTO>)value);
            builder.CloseComponent();
        }
    }
}
