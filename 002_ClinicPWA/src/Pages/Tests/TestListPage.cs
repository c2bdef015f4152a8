/*
 * Shows Test records in a single-selection grid that pages, sorts and searches, and opens
 * TestDetailPage in a popup for new or edited rows. The grid asks for data through the inherited
 * ReadItems, and GetData is the override that fetches a page from TestManager. Page number and
 * selection are written back into OldListState.CurrentPage and SelectedItems, which the inherited
 * members read.
 */
using Clinic.Application.DTO.View.Test;
using Clinic.Presentation.Data;
using Framework.Common;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Clinic.PWA.Pages.Tests
{
    public class TestListPage : Framework.Presentation.PWAComponents.Components.BaseListComponent<GetAllTestViewDTO>
    {
        /// <summary>
        /// This is the detail type the base list opens for new and edited rows.
        /// </summary>
        public override Type DetailComponentType { get; } = typeof(TestDetailPage);

        public override bool DetialIsPopup => true;

        public override void SetPopupSize()
        {
            // Width is set before the base call so the base sizing runs with this value in place.
            PopupLargeWidth = "50%";
            base.SetPopupSize();
        }


        public override string GetPageTitle()
        {
            return "تست ها";
        }

        public async override Task<ServiceResult<List<GetAllTestViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {
            // An empty or null sortBy falls back to "Title", so a first load with sortBy "" is
            // sorted by title; the page passed is the inherited CurrentPage, and IdToFind is
            // forwarded too.
            return await new TestManager().GetAllTest(searchTerm, base.CurrentPage, pageSize, string.IsNullOrEmpty(sortBy) ? "Title" : sortBy, isAssendinng, IdToFind);
        }

        public override void RegisterCommands()
        {
            // New and Edit are registered under fixed identifiers before the base registrations.
            RegisterCommand(NewCommand, "{516CB9FC-4E29-4CA8-96D4-2B3DAAD61192}");
            RegisterCommand(EditCommand, "{A8EBE0FA-5544-45C7-8F8F-0F8755CC90A6}");
            base.RegisterCommands();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<FenvitorGrid<GetAllTestViewDTO>>(0);
            builder.AddComponentParameter(1, "SelectionMode", GridSelectionMode.Single);
            builder.AddComponentParameter(2, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddComponentParameter(3, "OnRowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowDoubleClickHandler));
            builder.AddComponentParameter(4, "Pageable", true);
            // Page size and page start from OldListState, and PageChanged writes the new page back
            // into it.
            builder.AddComponentParameter(5, "PageSize", OldListState.PageSize);
            builder.AddComponentParameter(6, "Sortable", true);
            builder.AddComponentParameter(7, "SelectedItems", SelectedItems);
            // Keeps SelectedItems in step with the grid so the inherited commands see the current
            // selection.
            builder.AddComponentParameter(8, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<GetAllTestViewDTO>>(this, value => SelectedItems = value));
            builder.AddComponentParameter(9, "Page", OldListState.CurrentPage);
            builder.AddComponentParameter(10, "PageChanged", EventCallback.Factory.Create<int>(this, value => OldListState.CurrentPage = value));
            builder.AddAttribute(11, "GridToolBarTemplate", (RenderFragment)(toolBarBuilder =>
            {
                toolBarBuilder.AddMarkupContent(12, "<span class=\"k-toolbar-spacer\"></span>\r\n        ");
                toolBarBuilder.OpenComponent<GridSearchBox>(13);
                toolBarBuilder.AddComponentParameter(14, "Placeholder", "عبارت جستجو ");
                toolBarBuilder.AddComponentParameter(15, "Width", "250px");
                // The search waits 1000 ms after the last keystroke before the grid reads again.
                toolBarBuilder.AddComponentParameter(16, "DebounceDelay", 1000);
                toolBarBuilder.CloseComponent();
            }));
            builder.AddAttribute(17, "GridColumns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<GridColumn>(18);
                // Only Title, Code and NationalCode are listed; the LOINC and CPN codes appear
                // only in the detail form.
                columnsBuilder.AddComponentParameter(19, "Field", "Title");
                columnsBuilder.AddComponentParameter(20, "Title", "عنوان");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(21, "\r\n        ");
                columnsBuilder.OpenComponent<GridColumn>(22);
                columnsBuilder.AddComponentParameter(23, "Field", "Code");
                columnsBuilder.AddComponentParameter(24, "Title", "کد");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(25, "\r\n        ");
                columnsBuilder.OpenComponent<GridColumn>(26);
                columnsBuilder.AddComponentParameter(27, "Field", "NationalCode");
                columnsBuilder.AddComponentParameter(28, "Title", "کدملی");
                columnsBuilder.CloseComponent();
            }));
            // The grid instance is kept in MainGridRef for the inherited list logic.
            builder.AddComponentReferenceCapture(29, value => MainGridRef = (FenvitorGrid<GetAllTestViewDTO>)value);
            builder.CloseComponent();
        }
    }
}
