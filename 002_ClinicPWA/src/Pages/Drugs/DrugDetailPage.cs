/*
 * Shows and edits one drug record in a Telerik form, on top of a base editable-detail component
 * that drives loading, saving and deleting. GetData takes the first selected list row, fetches the
 * full record through DrugManager, stores it in CurrentEntity and refreshes the form.
 * CreateEmptyNewEntity and BindBaseData start from a blank DrugDTO instead. SaveData and
 * DeleteData call DrugManager first and then hand over to the base. The render tree binds the
 * form's Model to CurrentEntity and captures the form in MainTelerikForm, which GetData later
 * refreshes.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Clinic.Application.DTO.View.Drug;
using Clinic.Presentation.Data;
using Framework.Presentation.PWAComponents.Components.Detail;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
namespace Clinic.PWA.Pages.Drugs
{
    public class DrugDetailPage :
        BaseEditableDetailComponent<GetAllDrugViewDTO, Application.DTO.Edit.BloodType.DrugDTO>
    {
        public override string GetPageTitle()
        {
            return "دارو";
        }

        /// <summary>
        /// Only rows[0] is read: an empty list throws on the index, and a row that is not a
        /// GetAllDrugViewDTO becomes null through the as-cast, so selected.Id then throws.
        /// </summary>
        public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
        {
            var selected = rows[0] as GetAllDrugViewDTO;

            var currentEntity = await new DrugManager().Get(selected.Id, CancellationToken.None);
            // CurrentEntity is replaced before Refresh so the form redraws against the fetched
            // record; MainTelerikForm is assigned only after the form has rendered, by the
            // reference capture at the end of BuildRenderTree.
            CurrentEntity = currentEntity;
                MainTelerikForm.Refresh();
                StateHasChanged();
        }

        /// <summary>
        /// The fresh DrugDTO is assigned before the base call, so the base runs with the new empty
        /// entity already in place.
        /// </summary>
        public override void CreateEmptyNewEntity(bool setDefaultData = true)
        {
            CurrentEntity = new Application.DTO.Edit.BloodType.DrugDTO();
            base.CreateEmptyNewEntity(setDefaultData);
        }


        /// <summary>
        /// Gives the form a model to bind before any record has been loaded.
        /// </summary>
        public override async Task BindBaseData(CancellationToken cancellationToken)
        {
            CurrentEntity = new Application.DTO.Edit.BloodType.DrugDTO();
        }

        /// <summary>
        /// Persists through DrugManager first, passing FormState along with the entity, and then
        /// returns the base SaveData result; if CreateOrUpdate throws, the base step does not run.
        /// </summary>
        public override async Task<object> SaveData(CancellationToken cancellationToken)
        {

            await new DrugManager().CreateOrUpdate(CurrentEntity, FormState, cancellationToken);

            return await base.SaveData(cancellationToken);
        }

        public override async Task<object> DeleteData(CancellationToken cancellationToken)
        {
            // Deletes by CurrentEntity.Id, so it acts on whichever record is loaded at that
            // moment; the base DeleteData then supplies the returned value.
            await new DrugManager().Delete(CurrentEntity.Id, cancellationToken);

            return await base.DeleteData(cancellationToken);
        }

        public override void RegisterCommands()
        {
            // Binds the inherited DeleteCommand to a fixed GUID key, used as given, before the
            // base registers its own commands.
            RegisterCommand(DeleteCommand, "{4A480E7E-C44E-4E42-A0F8-92F965ABB6DF}");
            base.RegisterCommands();
        }

        /// <summary>
        /// Sequence numbers are literal constants that keep rising through the nested fragments (13
        /// for the validator, 15 to 34 for the group), so Blazor's diffing can match frames between
        /// renders; keep them unique and in order when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each breakpoint change arrives as a bool and is forwarded to the matching inherited
            // handler.
            builder.OpenComponent<MediaQueryComponent>(0);
            builder.AddComponentParameter(1, "OnVeryLargeMediaQueryChange",
                EventCallback.Factory.Create<bool>(this, VeryLargeMediaQueryChange));
            builder.AddComponentParameter(2, "OnLargeMediaQueryChange",
                EventCallback.Factory.Create<bool>(this, LargeMediaQueryChange));
            builder.AddComponentParameter(3, "OnMediumMediaQueryChange",
                EventCallback.Factory.Create<bool>(this, MediumMediaQueryChange));
            builder.AddComponentParameter(4, "OnSmallMediaQueryChange",
                EventCallback.Factory.Create<bool>(this, SmallMediaQueryChange));
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "MainContainer auto");
            builder.OpenComponent<TelerikForm>(8);
            builder.AddComponentParameter(9, "Model", CurrentEntity);
            // Column counts come from the base properties FormLayoutColumnsCount here and
            // SubGroupLayoutColumnsCount for the group, so the layout follows whatever values the
            // base holds.
            builder.AddComponentParameter(10, "Columns", FormLayoutColumnsCount);
            builder.AddComponentParameter(11, "ColumnSpacing", "40px");
            builder.AddAttribute(12, "FormValidation", (RenderFragment)(validationBuilder =>
            {
                // Makes the form check the data-annotation validation attributes declared on the
                // DrugDTO model.
                validationBuilder.OpenComponent<DataAnnotationsValidator>(13);
                validationBuilder.CloseComponent();
            }));
            builder.AddAttribute(14, "FormItems", (RenderFragment)(itemsBuilder =>
            {
                itemsBuilder.OpenComponent<FormGroup>(15);
                itemsBuilder.AddComponentParameter(16, "Columns", SubGroupLayoutColumnsCount);
                itemsBuilder.AddComponentParameter(17, "ColumnSpacing", "40px");
                // The style block targets the no-headers-form class to hide this group's legend.
                itemsBuilder.AddComponentParameter(18, "Class", "no-headers-form");
                itemsBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<FormItem>(20);
                    // Each Field must match a DrugDTO property name, because the form item binds
                    // to the property with that name.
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
                }));
                itemsBuilder.CloseComponent();
            }));
            // An empty fragment is supplied, so the form itself draws nothing in its button area.
            builder.AddAttribute(35, "FormButtons", (RenderFragment)(buttonsBuilder =>
            {
            }));
            // Stores the rendered TelerikForm in MainTelerikForm; GetData calls Refresh on it.
            builder.AddComponentReferenceCapture(36, value => MainTelerikForm = (TelerikForm)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(37, "\r\n\r\n\r\n\r\n");
            // Right-aligns the form button row, hides legends inside no-headers-form groups and
            // adds side padding to MainContainer.
            builder.AddMarkupContent(38, "<style>\r\n    .k-actions-start.k-form-buttons {\r\n        justify-content: flex-end;\r\n    }\r\n\r\n    .no-headers-form .k-form-legend {\r\n        display: none;\r\n    }\r\n\r\n    .MainContainer {\r\n        padding-left: 10px;\r\n        padding-right: 10px;\r\n    }\r\n</style>");
        }

    }
}
