/*
 * Lists drugs in a paged, sortable, single-select grid with a delayed search box, and opens
 * DrugDetailPage as a popup for a chosen drug. GetData supplies the rows by asking a new
 * DrugManager for a page of GetAllDrugViewDTO items. The grid reads its current page and selection
 * from inherited state and writes changes back through its callbacks, so both survive re-renders.
 */
using System;
using System.Collections.Generic;
using Clinic.Application.DTO.View.Drug;
using Clinic.Presentation.Data;
using Framework.Common;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Clinic.PWA.Pages.Drugs
{
	public class DrugListPage: BaseListComponent<GetAllDrugViewDTO>
	{
		public override Type DetailComponentType { get; } = typeof(DrugDetailPage);
		public override bool DetialIsPopup => true;
		/// <summary>
		/// The popup width is set before the base call, so it is already in place when the base
		/// logic runs.
		/// </summary>
		public override void SetPopupSize()
		{
			PopupLargeWidth = "50%";
			base.SetPopupSize();
		}

		public override string GetPageTitle()
		{
			return "دارو ها";
		}

		public override async Task<ServiceResult<List<GetAllDrugViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
		{
			// An empty or null sortBy falls back to sorting by Title. The page number sent is the
			// inherited CurrentPage, and the inherited IdToFind is forwarded too.
			return await new DrugManager().GetAllDrug(searchTerm, CurrentPage, pageSize, string.IsNullOrEmpty(sortBy) ? nameof(GetAllDrugViewDTO.Title) : sortBy, isAssendinng, IdToFind);
		}

		public override void RegisterCommands()
		{
			// Each command is tied to a fixed identifier string before the base registration runs.
			RegisterCommand(NewCommand, "{589F592F-D4A6-4F2A-AC33-987F8F725C0E}");
			RegisterCommand(EditCommand, "{4E6F4826-F4D2-4289-ACF9-2A0165A7B3CA}");
			base.RegisterCommands();
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The sequence numbers must stay constant and unique, because Blazor compares them
			// between renders to work out what changed.
			builder.OpenComponent<FenvitorGrid<GetAllDrugViewDTO>>(0);
			builder.AddComponentParameter(1, "SelectionMode", GridSelectionMode.Single);
			builder.AddComponentParameter(2, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
			builder.AddComponentParameter(3, "OnRowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowDoubleClickHandler));
			builder.AddComponentParameter(4, "Pageable", true);
			builder.AddComponentParameter(5, "PageSize", OldListState.PageSize);
			builder.AddComponentParameter(6, "Sortable", true);
			builder.AddComponentParameter(7, "SelectedItems", SelectedItems);
			// Without this callback, SelectedItems and the grid's selection would drift apart.
			builder.AddComponentParameter(8, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<GetAllDrugViewDTO>>(this, items => SelectedItems = items));
			builder.AddComponentParameter(9, "Page", OldListState.CurrentPage);
			// The new page is stored in OldListState, which is also where PageSize and Page come
			// from.
			builder.AddComponentParameter(10, "PageChanged", EventCallback.Factory.Create<int>(this, page => OldListState.CurrentPage = page));
			builder.AddAttribute(11, "GridToolBarTemplate", (RenderFragment)(toolbar =>
			{
				toolbar.AddMarkupContent(12, "<span class=\"k-toolbar-spacer\"></span>\r\n        ");
				toolbar.OpenComponent<GridSearchBox>(13);
				toolbar.AddComponentParameter(14, "Placeholder", "عبارت جستجو ");
				toolbar.AddComponentParameter(15, "Width", "250px");
				// With this delay of 1000 ms, typing does not start a search on every keystroke.
				toolbar.AddComponentParameter(16, "DebounceDelay", 1000);
				toolbar.CloseComponent();
			}));
			builder.AddAttribute(17, "GridColumns", (RenderFragment)(columns =>
			{
				columns.OpenComponent<GridColumn>(18);
				columns.AddComponentParameter(19, "Field", nameof(GetAllDrugViewDTO.Title));
				columns.AddComponentParameter(20, "Title", "عنوان");
				columns.CloseComponent();
				columns.AddMarkupContent(21, "\r\n        ");
				columns.OpenComponent<GridColumn>(22);
				// These field names are plain strings. They must match the DTO property names
				// exactly, since nothing checks them at compile time.
				columns.AddComponentParameter(23, "Field", "Code");
				columns.AddComponentParameter(24, "Title", "کد");
				columns.CloseComponent();
				columns.AddMarkupContent(25, "\r\n        ");
				columns.OpenComponent<GridColumn>(26);
				columns.AddComponentParameter(27, "Field", "NationalCode");
				columns.AddComponentParameter(28, "Title", "کدملی");
				columns.CloseComponent();
			}));
			// MainGridRef is only assigned once the grid has rendered, so it stays null before the
			// first render.
			builder.AddComponentReferenceCapture(29, grid => MainGridRef = (FenvitorGrid<GetAllDrugViewDTO>)grid);
			builder.CloseComponent();
		}
	}
}
