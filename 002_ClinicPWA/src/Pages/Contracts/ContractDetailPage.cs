/*
 * Provides a contract detail page with a form for the contract's own fields and an in-cell
 * editable grid that lists every service with its contract pricing. In Update mode, GetData loads
 * the contract, keeps a snapshot of its stored services and sets dataLoaded before rebinding the
 * grid. The grid's ReadItems then builds the full service list once, fills it from that snapshot
 * and caches it for every later read. UpdateItem writes edits into the cached rows and flags them,
 * and SaveData sends only the flagged rows with the contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Clinic.PWA.Pages.Contracts;

public class ContractDetailPage : Framework.Presentation.PWAComponents.Components.Detail.BaseEditableDetailComponent<Clinic.Application.DTO.View.Contract.GetAllContractViewDTO, Clinic.Application.DTO.Edit.BloodType.ContractDTO>
{
    /// <summary>
    /// Gates ReadItems outside Create mode, so the grid stays empty until GetData has loaded the
    /// contract.
    /// </summary>
    private bool dataLoaded;
    /// <summary>
    /// Assigned by the reference capture in BuildRenderTree, so it is null until the component has
    /// rendered once. GetData, BindBaseData and UpdateItem all call Rebind on it.
    /// </summary>
    public Telerik.Blazor.Components.TelerikGrid<CustomContractServiceDTO> ServicesGridRef { get; set; }

    [Parameter]
    public IEnumerable<CustomContractServiceDTO> GridSelectedItems
    {
        get => gridSelectedItems;
        set => gridSelectedItems = value;
    }

    IEnumerable<CustomContractServiceDTO> gridSelectedItems = new List<CustomContractServiceDTO>();
    /// <summary>
    /// Snapshot of the contract's stored services taken in GetData. In Update mode, ReadItems
    /// copies their prices into the matching grid rows.
    /// </summary>
    List<Clinic.Application.DTO.Edit.BloodType.ContractServiceDTO> OldContractServices = new List<Clinic.Application.DTO.Edit.BloodType.ContractServiceDTO>();
    /// <summary>
    /// One row per service. It is built on the first read and then reused as the grid's data, the
    /// store for edits and the source for SaveData.
    /// </summary>
    List<CustomContractServiceDTO> CustomContractServiceList = new List<CustomContractServiceDTO>();
    public override string GetPageTitle()
    {
        return "خدمت";
    }

    /// <summary>
    /// Only the first selected row is used. Its Id loads the full contract, which replaces
    /// CurrentEntity before the form is refreshed.
    /// </summary>
    public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
    {
        var row = rows[0] as Clinic.Application.DTO.View.Contract.GetAllContractViewDTO;
        var contract = await (new Clinic.Presentation.Data.ContractManager()).Get(row.Id, default);
        this.CurrentEntity = contract;
        OldContractServices = this.CurrentEntity.ContractServices.ToList();
        MainTelerikForm.Refresh();
        // Must be set before Rebind below. Otherwise ReadItems would hit its guard and return with
        // no data.
        dataLoaded = true;
        ServicesGridRef.Rebind();

        StateHasChanged();
    }

    public override void CreateEmptyNewEntity(bool setDefaultData = true)
    {
        CurrentEntity = new Clinic.Application.DTO.Edit.BloodType.ContractDTO();
        base.CreateEmptyNewEntity(setDefaultData);
    }

    public override async Task BindBaseData(CancellationToken cancellationToken)
    {
        // Starts from a fresh contract. In Create mode the rebind makes ReadItems build rows that
        // have no stored pricing.
        CurrentEntity = new Clinic.Application.DTO.Edit.BloodType.ContractDTO();
        if (this.FormState == FrameworkPresentation.Shared.FormState.Create)
            ServicesGridRef.Rebind();
    }

    public override async Task<object> SaveData(CancellationToken cancellationToken)
    {
        // Rebuilds the service collection from the grid cache, keeping only rows flagged by
        // UpdateItem. For example, if only one of three services was edited, only that row is
        // sent. Each row is added directly, which works because the row type is assignable to the
        // contract service type.
        this.CurrentEntity.ContractServices.Clear();
        foreach (var item in this.CustomContractServiceList.Where(c => c.IsUpdated))
        {
            this.CurrentEntity.ContractServices.Add(item);
        }

        // Persists through the manager first, then lets the base class finish its save handling.
        await (new Clinic.Presentation.Data.ContractManager()).CreateOrUpdate(this.CurrentEntity, FormState, cancellationToken);
        return await base.SaveData(cancellationToken);
    }

    public override async Task<object> DeleteData(CancellationToken cancellationToken)
    {
        // Deletes by the current contract's Id before the base delete logic runs.
        await (new Clinic.Presentation.Data.ContractManager()).Delete(CurrentEntity.Id, cancellationToken);

        return await base.DeleteData(cancellationToken);
    }

    public override void RegisterCommands()
    {
        // Registers the delete command under its fixed key before the base class registers its own
        // commands.
        RegisterCommand(DeleteCommand, "{F8A9193F-071D-4163-A6F9-46DC87F5BE3D}");

        base.RegisterCommands();
    }



    public async Task ReadItems(Telerik.Blazor.Components.GridReadEventArgs args)
    {
        // Outside Create mode, nothing is returned until GetData has set dataLoaded.
        if (this.FormState != FrameworkPresentation.Shared.FormState.Create && !dataLoaded)
            return;
        var serviceManager = new Clinic.Presentation.Data.ServiceManager();
        // The service list is fetched and shaped only while the cache is empty. If the fetch
        // returns no services, the count stays 0 and the next read fetches again.
        if (CustomContractServiceList.Count == 0)
        {
            // Requests the first page with a size of 50000, sorted by Title, so all services
            // arrive in one call.
            var result = await serviceManager.GetAllServices("", 1, 50000, "Title", true, -1);
            // A row takes the Id of an existing contract service with the same ServiceId,
            // otherwise 0, and all its prices start at 0. For example, services 5 and 7, with a
            // stored contract service Id 12 for service 7, give rows with Ids 0 and 12.
            CustomContractServiceList = result.Result.Select(c => new CustomContractServiceDTO()
            {
                Id = CurrentEntity.ContractServices.Any(t => t.ServiceId == c.Id) ? CurrentEntity.ContractServices.First(t => t.ServiceId == c.Id).Id : 0,
                Title = c.Title,
                Code = c.Code,
                ServiceId = c.Id,
                ApprovedPrice = 0,
                PatientPercentage = 0,
                ContractPercentage = 0,
                Price = 0,
            }).ToList();
            // Only Update mode fills prices from the snapshot. In Create mode the rows keep their
            // zeros.
            if (this.FormState == FrameworkPresentation.Shared.FormState.Update)
            {
                foreach (var item in this.OldContractServices)
                {
                    // Matches by ServiceId; a stored contract service whose service is not in the
                    // list returned above has no row to fill and is skipped.
                    var service = CustomContractServiceList.FirstOrDefault(c => c.ServiceId == item.ServiceId);
                    if (service == null)
                        continue;
                    service.ApprovedPrice = item.ApprovedPrice;
                    service.PatientPercentage = item.PatientPercentage;
                    service.ContractPercentage = item.ContractPercentage;
                    service.Price = item.Price;
                }
            }
            // Every read, first or cached, hands the grid the whole list, and the total is its
            // full count.
            args.Data = CustomContractServiceList;
        }
        else
        {
            args.Data = CustomContractServiceList;
        }
        args.Total = CustomContractServiceList.Count;
    }

    /// <summary>
    /// Handles an in-cell edit by writing the four editable values into the cached row with the
    /// same ServiceId. First throws if no such row exists.
    /// </summary>
    private void UpdateItem(Telerik.Blazor.Components.GridCommandEventArgs args)
    {

        var item = (CustomContractServiceDTO)args.Item;
        var service = CustomContractServiceList.First(c => c.ServiceId == item.ServiceId);
        service.ApprovedPrice = item.ApprovedPrice;
        service.PatientPercentage = item.PatientPercentage;
        service.ContractPercentage = item.ContractPercentage;
        service.Price = item.Price;
        // Flags the row so that SaveData includes it. The rebind then shows the cached values.
        service.IsUpdated = true;
        ServicesGridRef.Rebind();
    }

    /// <summary>
    /// Sequence numbers are fixed constants, which Blazor uses to diff renders, so they must stay
    /// unique and unchanged when elements are moved or added.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Wires the base class's media-query handlers, which supply the column counts used by the
        // form below.
        builder.OpenComponent<Framework.Presentation.PWAComponents.Controls.MediaQueryComponent>(0);
        builder.AddComponentParameter(1, "OnVeryLargeMediaQueryChange", EventCallback.Factory.Create<bool>(this, VeryLargeMediaQueryChange));
        builder.AddComponentParameter(2, "OnLargeMediaQueryChange", EventCallback.Factory.Create<bool>(this, LargeMediaQueryChange));
        builder.AddComponentParameter(3, "OnMediumMediaQueryChange", EventCallback.Factory.Create<bool>(this, MediumMediaQueryChange));
        builder.AddComponentParameter(4, "OnSmallMediaQueryChange", EventCallback.Factory.Create<bool>(this, SmallMediaQueryChange));
        builder.CloseComponent();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "MainContainer auto");

        builder.OpenComponent<Telerik.Blazor.Components.TelerikForm>(8);
        // The form binds directly to CurrentEntity, so GetData and BindBaseData replace what it
        // shows. Data annotations on the DTO drive its validation.
        builder.AddComponentParameter(9, "Model", CurrentEntity);
        builder.AddComponentParameter(10, "Columns", FormLayoutColumnsCount);
        builder.AddComponentParameter(11, "ColumnSpacing", "40px");
        builder.AddComponentParameter(12, "FormValidation", (RenderFragment)(validationBuilder =>
        {
            validationBuilder.OpenComponent<Microsoft.AspNetCore.Components.Forms.DataAnnotationsValidator>(13);
            validationBuilder.CloseComponent();
        }));
        builder.AddComponentParameter(14, "FormItems", (RenderFragment)(itemsBuilder =>
        {
            itemsBuilder.OpenComponent<Telerik.Blazor.Components.FormGroup>(15);
            itemsBuilder.AddComponentParameter(16, "Columns", SubGroupLayoutColumnsCount);
            itemsBuilder.AddComponentParameter(17, "ColumnSpacing", "40px");
            itemsBuilder.AddComponentParameter(18, "Class", "no-headers-form");
            itemsBuilder.AddComponentParameter(19, "ChildContent", (RenderFragment)(groupBuilder =>
            {
                groupBuilder.OpenComponent<Telerik.Blazor.Components.FormItem>(20);
                groupBuilder.AddComponentParameter(21, "Field", "Code");
                groupBuilder.AddComponentParameter(22, "LabelText", "کد خدمت ");
                groupBuilder.CloseComponent();

                groupBuilder.OpenComponent<Telerik.Blazor.Components.FormItem>(24);
                groupBuilder.AddComponentParameter(25, "Field", "Title");
                groupBuilder.AddComponentParameter(26, "LabelText", "عنوان:");
                groupBuilder.CloseComponent();

                groupBuilder.OpenComponent<Telerik.Blazor.Components.FormItem>(28);
                groupBuilder.AddComponentParameter(29, "Field", "Franchise");
                groupBuilder.AddComponentParameter(30, "LabelText", "فرانشیز:");
                groupBuilder.CloseComponent();

                groupBuilder.OpenComponent<Telerik.Blazor.Components.FormItem>(32);
                groupBuilder.AddComponentParameter(33, "Field", "TechnicalK");
                groupBuilder.AddComponentParameter(34, "LabelText", "K فنی:");
                groupBuilder.CloseComponent();

                groupBuilder.OpenComponent<Telerik.Blazor.Components.FormItem>(36);
                groupBuilder.AddComponentParameter(37, "Field", "ProfessionalK");
                groupBuilder.AddComponentParameter(38, "LabelText", "K حرفه ای:");
                groupBuilder.CloseComponent();
            }));
            itemsBuilder.CloseComponent();

            // A second one-column group is declared with no child items.
            itemsBuilder.OpenComponent<Telerik.Blazor.Components.FormGroup>(40);
            itemsBuilder.AddComponentParameter(41, "Columns", 1);
            itemsBuilder.AddComponentParameter(42, "ColumnSpacing", "40px");
            itemsBuilder.AddComponentParameter(43, "Class", "no-headers-form");
            itemsBuilder.CloseComponent();
        }));
        // An empty button fragment removes the form's own buttons.
        builder.AddComponentParameter(44, "FormButtons", (RenderFragment)(buttonsBuilder => { }));
        // Captures the form so GetData can call Refresh on it after loading.
        builder.AddComponentReferenceCapture(45, value => MainTelerikForm = (Telerik.Blazor.Components.TelerikForm)value);
        builder.CloseComponent();

        builder.OpenComponent<Framework.Presentation.PWAComponents.Controls.FenvitorGrid<CustomContractServiceDTO>>(47);
        // In-cell editing raises OnUpdate per edited row, which UpdateItem handles. OnRead routes
        // all data loading through ReadItems.
        builder.AddComponentParameter(48, "EditMode", Telerik.Blazor.GridEditMode.Incell);
        builder.AddComponentParameter(49, "OnRead", EventCallback.Factory.Create<Telerik.Blazor.Components.GridReadEventArgs>(this, ReadItems));
        builder.AddComponentParameter(50, "OnUpdate", EventCallback.Factory.Create<Telerik.Blazor.Components.GridCommandEventArgs>(this, UpdateItem));
        // With paging off and PageSize at 2000, rows are shown in a 250px scrollable area instead
        // of pages.
        builder.AddComponentParameter(51, "Pageable", false);
        builder.AddComponentParameter(52, "PageSize", 2000);
        builder.AddComponentParameter(53, "ScrollMode", Telerik.Blazor.GridScrollMode.Scrollable);
        builder.AddComponentParameter(54, "Height", "250px");
        builder.AddComponentParameter(55, "Page", 1);
        builder.AddComponentParameter(56, "Sortable", true);
        builder.AddComponentParameter(57, "GridColumns", (RenderFragment)(columnsBuilder =>
        {
            columnsBuilder.OpenComponent<Telerik.Blazor.Components.GridColumn>(58);
            columnsBuilder.AddComponentParameter(59, "Field", "Title");
            columnsBuilder.AddComponentParameter(60, "Title", "عنوان");
            // Title and Code are read-only. Only the four price and percentage columns below can
            // be edited.
            columnsBuilder.AddComponentParameter(61, "Editable", false);
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<Telerik.Blazor.Components.GridColumn>(63);
            columnsBuilder.AddComponentParameter(64, "Field", "Code");
            columnsBuilder.AddComponentParameter(65, "Title", "کد خدمت");
            columnsBuilder.AddComponentParameter(66, "Editable", false);
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<Telerik.Blazor.Components.GridColumn>(68);
            columnsBuilder.AddComponentParameter(69, "Field", "ApprovedPrice");
            columnsBuilder.AddComponentParameter(70, "Title", "قیمت مصوب");
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<Telerik.Blazor.Components.GridColumn>(72);
            columnsBuilder.AddComponentParameter(73, "Field", "PatientPercentage");
            columnsBuilder.AddComponentParameter(74, "Title", "سهم بیمار");
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<Telerik.Blazor.Components.GridColumn>(76);
            columnsBuilder.AddComponentParameter(77, "Field", "ContractPercentage");
            columnsBuilder.AddComponentParameter(78, "Title", "سهم سازمان");
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<Telerik.Blazor.Components.GridColumn>(80);
            columnsBuilder.AddComponentParameter(81, "Field", "Price");
            columnsBuilder.AddComponentParameter(82, "Title", "قابل پرداخت");
            columnsBuilder.CloseComponent();
        }));
        // The captured component is cast to the custom grid type and stored in a TelerikGrid
        // property, so that type must derive from TelerikGrid.
        builder.AddComponentReferenceCapture(83, value => ServicesGridRef = (Framework.Presentation.PWAComponents.Controls.FenvitorGrid<CustomContractServiceDTO>)value);
        builder.CloseComponent();

        builder.CloseElement();

        // Page-level styles align form buttons to the end, hide group legends in no-headers-form
        // groups and add horizontal padding to the container.
        builder.AddMarkupContent(85, "<style>\r\n    .k-actions-start.k-form-buttons {\r\n        justify-content: flex-end;\r\n    }\r\n\r\n    .no-headers-form .k-form-legend {\r\n        display: none;\r\n    }\r\n\r\n    .MainContainer {\r\n        padding-left: 10px;\r\n        padding-right: 10px;\r\n    }\r\n</style>");
    }
}
