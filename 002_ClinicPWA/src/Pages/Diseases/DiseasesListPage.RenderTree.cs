/*
 * Builds the diseases list UI as one FenvitorGrid of GetAllDiseaseViewDTO rows in single-selection
 * mode. The grid pulls its data through ReadItems and hands row double-clicks to the base
 * OnRowDoubleClickHandler. Its paging state is two-way bound to OldListState and its selection to
 * SelectedItems. A toolbar holds a debounced search box, one column shows Title, and the grid
 * instance is captured into MainGridRef.
 */
namespace Clinic.PWA.Pages.Diseases
{
    #pragma warning disable 1591

    public partial class DiseasesListPage : Framework.Presentation.PWAComponents.Components.BaseListComponent<Clinic.Application.DTO.View.Disease.GetAllDiseaseViewDTO>
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Framework.Presentation.PWAComponents.Controls.FenvitorGrid<Clinic.Application.DTO.View.Disease.GetAllDiseaseViewDTO>>(0);
            __builder.AddComponentParameter(1, "SelectionMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Telerik.Blazor.GridSelectionMode>(Telerik.Blazor.GridSelectionMode.Single));
            // With OnRead set, the grid calls ReadItems for every page, sort or search change
            // rather than working over a full collection itself.
            __builder.AddComponentParameter(2, "OnRead", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Telerik.Blazor.Components.GridReadEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Telerik.Blazor.Components.GridReadEventArgs>(this, new global::System.Func<Telerik.Blazor.Components.GridReadEventArgs,global::System.Threading.Tasks.Task>(this.ReadItems))));
            __builder.AddComponentParameter(3, "OnRowDoubleClick", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Telerik.Blazor.Components.GridRowClickEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Telerik.Blazor.Components.GridRowClickEventArgs>(this, base.OnRowDoubleClickHandler)));
            __builder.AddComponentParameter(4, "Pageable", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            // PageSize and Page are read from OldListState, so the grid opens at the page size and
            // page number stored there.
            __builder.AddComponentParameter(5, "PageSize", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(OldListState.PageSize));
            __builder.AddComponentParameter(6, "Sortable", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            __builder.AddComponentParameter(7, "SelectedItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<Clinic.Application.DTO.View.Disease.GetAllDiseaseViewDTO>>(this.SelectedItems));
            // This is a two-way binding: each selection change is written back to SelectedItems.
            // Because SelectionMode is Single, that holds at most the one chosen row.
            __builder.AddComponentParameter(8, "SelectedItemsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.IEnumerable<Clinic.Application.DTO.View.Disease.GetAllDiseaseViewDTO>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.IEnumerable<Clinic.Application.DTO.View.Disease.GetAllDiseaseViewDTO>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.SelectedItems = __value, this.SelectedItems))));
            __builder.AddComponentParameter(9, "Page", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(OldListState.CurrentPage));
            // Page changes are written into OldListState.CurrentPage in the same way, which keeps
            // it in step with the Page parameter above.
            __builder.AddComponentParameter(10, "PageChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => OldListState.CurrentPage = __value, OldListState.CurrentPage))));
            __builder.AddAttribute(11, "GridToolBarTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // The spacer pushes the search box to the far end of the toolbar.
                __builder2.AddMarkupContent(12, "<span class=\"k-toolbar-spacer\"></span>\r\n        ");
                __builder2.OpenComponent<Telerik.Blazor.Components.GridSearchBox>(13);
                __builder2.AddComponentParameter(14, "Placeholder", (object)"عبارت جستجو ");
                __builder2.AddComponentParameter(15, "Width", (object)"250px");
                // A delay of 1000 ms means the search is applied one second after the last
                // keystroke. Typing a five-letter word quickly therefore triggers one read instead
                // of five.
                __builder2.AddComponentParameter(16, "DebounceDelay", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(1000));
                __builder2.CloseComponent();
            }
            ));
            __builder.AddAttribute(17, "GridColumns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Telerik.Blazor.Components.GridColumn>(18);
                // Field names the DTO property the column shows, and it is also the member
                // reported when the user sorts by this column. It matches the default sort field
                // in DiseasesListPage.GetData.
                __builder2.AddComponentParameter(19, "Field", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Title"));
                __builder2.AddComponentParameter(20, "Title", (object)"عنوان");
                __builder2.CloseComponent();
            }
            ));
            __builder.AddComponentReferenceCapture(21, (__value) => {
                // The captured component is cast to TelerikGrid<GetAllDiseaseViewDTO>, which is
                // the declared type of MainGridRef.
                MainGridRef = (Telerik.Blazor.Components.TelerikGrid<Clinic.Application.DTO.View.Disease.GetAllDiseaseViewDTO>)__value;
            }
            );
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
