/*
 * Edits one Test record inside the inherited editable detail component. GetData loads the record
 * for the first selected list row through TestManager, while CreateEmptyNewEntity and BindBaseData
 * start from a blank TestDTO. SaveData and DeleteData pass CurrentEntity to TestManager and then
 * defer to the base class for the returned result. BuildRenderTree binds a Telerik form to
 * CurrentEntity and captures the form reference that GetData refreshes, so each load or reset
 * replaces the model the form shows.
 */
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Presentation.Data;
using Framework.Common;
using Framework.Presentation.PWAComponents.Components.Detail;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace Clinic.PWA.Pages.Tests
{
    /// <summary>
    /// The first type argument is the list row this page is opened from; the second is the DTO the
    /// form edits.
    /// </summary>
    public class TestDetailPage : BaseEditableDetailComponent<Clinic.Application.DTO.View.Test.GetAllTestViewDTO, TestDTO>
    {
        public override string GetPageTitle()
        {
            return "تست";
        }

        public async override Task GetData(List<object> rows, CancellationToken cancellationToken)
        {
            // Only the first selected row is read, and only for its Id; the record shown is
            // fetched fresh rather than taken from the list row.
            Clinic.Application.DTO.View.Test.GetAllTestViewDTO ListItem = rows[0] as Clinic.Application.DTO.View.Test.GetAllTestViewDTO;
            CurrentEntity = await new TestManager().Get(ListItem.Id);

            // Refresh is called after CurrentEntity is replaced so the form redraws its fields
            // against the newly loaded model.
            MainTelerikForm.Refresh();

            StateHasChanged();
        }

        public override void CreateEmptyNewEntity(bool setDefaultData = true)
        {
            CurrentEntity = new TestDTO();
            // The base call runs after the new instance is assigned, so it works with this blank
            // entity.
            base.CreateEmptyNewEntity(setDefaultData);
        }

        public async override Task BindBaseData(CancellationToken cancellationToken)
        {
            // Data binding here only resets the model to a blank TestDTO; no lookups are loaded
            // for this form.
            CurrentEntity = new TestDTO();
        }

        public async override Task<object> SaveData(CancellationToken cancellationToken)
        {
            // FormState is passed with the entity, and the base result is returned only after the
            // create-or-update call has been awaited.
            await new TestManager().CreateOrUpdate(CurrentEntity, FormState, cancellationToken);

            return await base.SaveData(cancellationToken);
        }

        public async override Task<object> DeleteData(CancellationToken cancellationToken)
        {
            // Deletion goes by the current entity's Id, and the base delete handling runs only
            // once that call completes.
            await new TestManager().Delete(CurrentEntity.Id, cancellationToken);
            return await base.DeleteData(cancellationToken);
        }
        public override void RegisterCommands()
        {
            // The delete command is registered under a fixed identifier before the base
            // registrations run.
            RegisterCommand(DeleteCommand, "{BE51FE59-0DCA-41FA-9CC3-D31B4F5A9876}");
            base.RegisterCommands();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Breakpoint changes are sent to the inherited handlers; the column counts used by the
            // form below come from inherited properties.
            builder.OpenComponent<MediaQueryComponent>(0);
            builder.AddComponentParameter(1, "OnVeryLargeMediaQueryChange", EventCallback.Factory.Create<bool>(this, VeryLargeMediaQueryChange));
            builder.AddComponentParameter(2, "OnLargeMediaQueryChange", EventCallback.Factory.Create<bool>(this, LargeMediaQueryChange));
            builder.AddComponentParameter(3, "OnMediumMediaQueryChange", EventCallback.Factory.Create<bool>(this, MediumMediaQueryChange));
            builder.AddComponentParameter(4, "OnSmallMediaQueryChange", EventCallback.Factory.Create<bool>(this, SmallMediaQueryChange));
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "MainContainer auto");
            builder.OpenComponent<TelerikForm>(8);
            // The form binds to whatever CurrentEntity holds at render time, so replacing it
            // elsewhere must be followed by a re-render.
            builder.AddComponentParameter(9, "Model", CurrentEntity);
            builder.AddComponentParameter(10, "Columns", FormLayoutColumnsCount);
            builder.AddComponentParameter(11, "ColumnSpacing", "40px");
            builder.AddAttribute(12, "FormValidation", (RenderFragment)(validationBuilder =>
            {
                // Validation uses the data annotation attributes declared on TestDTO.
                validationBuilder.OpenComponent<DataAnnotationsValidator>(13);
                validationBuilder.CloseComponent();
            }));
            builder.AddAttribute(14, "FormItems", (RenderFragment)(itemsBuilder =>
            {
                itemsBuilder.OpenComponent<FormGroup>(15);
                itemsBuilder.AddComponentParameter(16, "Columns", SubGroupLayoutColumnsCount);
                itemsBuilder.AddComponentParameter(17, "ColumnSpacing", "40px");
                itemsBuilder.AddComponentParameter(18, "Class", "no-headers-form");
                itemsBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<FormItem>(20);
                    // Field values are TestDTO property names given as strings, so renaming a
                    // property there leaves the form item unbound.
                    groupBuilder.AddComponentParameter(21, "Field", "Title");
                    groupBuilder.AddComponentParameter(22, "LabelText", "عنوان:");
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(23, "\r\n                ");
                    groupBuilder.OpenComponent<FormItem>(24);
                    groupBuilder.AddComponentParameter(25, "Field", "Code");
                    groupBuilder.AddComponentParameter(26, "LabelText", "کد:");
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(27, "\r\n                ");
                    groupBuilder.OpenComponent<FormItem>(28);
                    groupBuilder.AddComponentParameter(29, "Field", "NationalCode");
                    groupBuilder.AddComponentParameter(30, "LabelText", "کدملی:");
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(31, "\r\n                ");
                    groupBuilder.OpenComponent<FormItem>(32);
                    groupBuilder.AddComponentParameter(33, "Field", "LoincCode");
                    groupBuilder.AddComponentParameter(34, "LabelText", "کد لوئینک:");
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(35, "\r\n                ");
                    groupBuilder.OpenComponent<FormItem>(36);
                    groupBuilder.AddComponentParameter(37, "Field", "CpnCode");
                    groupBuilder.AddComponentParameter(38, "LabelText", "کد CPN:");
                    groupBuilder.CloseComponent();
                }));
                itemsBuilder.CloseComponent();
            }));
            // An empty FormButtons template replaces Telerik's default submit button, leaving
            // saving to the page's commands.
            builder.AddAttribute(39, "FormButtons", (RenderFragment)(buttonsBuilder => { }));
            // This captured reference is the one GetData calls Refresh on.
            builder.AddComponentReferenceCapture(40, value => MainTelerikForm = (TelerikForm)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n\r\n\r\n\r\n");
            // Pushes form buttons to the end, hides the legend of groups marked no-headers-form,
            // and pads the main container.
            builder.AddMarkupContent(42, "<style>\r\n    .k-actions-start.k-form-buttons {\r\n        justify-content: flex-end;\r\n    }\r\n\r\n    .no-headers-form .k-form-legend {\r\n        display: none;\r\n    }\r\n\r\n    .MainContainer {\r\n        padding-left: 10px;\r\n        padding-right: 10px;\r\n    }\r\n</style>");
        }
    }
}
