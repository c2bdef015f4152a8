/*
 * Builds the country detail page's UI: a media-query component routes its four size callbacks to
 * the VeryLarge, Large, Medium and SmallMediaQueryChange handlers, then a padded container holds a
 * Telerik form bound to CurrentEntity, and an inline style block follows. The form's outer and
 * group column counts are read on each render from FormLayoutColumnsCount and
 * SubGroupLayoutColumnsCount. After render, the form instance is captured into MainTelerikForm,
 * which GetData in the other half of this class refreshes after loading an entity.
 */
namespace Clinic.PWA.Pages.Country
{
    #pragma warning disable 1591

    public partial class CountryDetailPage : Framework.Presentation.PWAComponents.Components.Detail.BaseEditableDetailComponent<Clinic.Application.DTO.View.Country.GetAllCountryViewDTO, Clinic.Application.DTO.Edit.BloodType.CountryDTO>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The sequence number given to each builder call marks a fixed position for Blazor's
        /// diffing. A given position must keep the same number, so new content needs numbers of its
        /// own rather than renumbering existing calls.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Each callback is created with this page as its receiver, so after a handler runs
            // Blazor re-renders the page and any state the handler changed is picked up.
            __builder.OpenComponent<Framework.Presentation.PWAComponents.Controls.MediaQueryComponent>(0);
            __builder.AddComponentParameter(1, "OnVeryLargeMediaQueryChange", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, VeryLargeMediaQueryChange)));
            __builder.AddComponentParameter(2, "OnLargeMediaQueryChange", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, LargeMediaQueryChange)));
            __builder.AddComponentParameter(3, "OnMediumMediaQueryChange", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, MediumMediaQueryChange)));
            __builder.AddComponentParameter(4, "OnSmallMediaQueryChange", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, SmallMediaQueryChange)));
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "MainContainer auto");
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikForm>(8);
            // Model is whatever object CurrentEntity holds at render time. GetData,
            // CreateEmptyNewEntity and BindBaseData all replace it, and the next render passes the
            // new instance to the form.
            __builder.AddComponentParameter(9, "Model", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(this.CurrentEntity));
            // The outer column count comes from FormLayoutColumnsCount, while the column spacing
            // stays fixed at 40px.
            __builder.AddComponentParameter(10, "Columns", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(FormLayoutColumnsCount));
            __builder.AddComponentParameter(11, "ColumnSpacing", (object)"40px");
            __builder.AddAttribute(12, "FormValidation", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // DataAnnotationsValidator makes the form check the model against the
                // data-annotation attributes on its properties.
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.DataAnnotationsValidator>(13);
                __builder2.CloseComponent();
            }
            ));
            __builder.AddAttribute(14, "FormItems", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Telerik.Blazor.Components.FormGroup>(15);
                __builder2.AddComponentParameter(16, "Columns", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(SubGroupLayoutColumnsCount));
                __builder2.AddComponentParameter(17, "ColumnSpacing", (object)"40px");
                // The no-headers-form class pairs with the .no-headers-form .k-form-legend rule in
                // the style block below, which hides this group's legend.
                __builder2.AddComponentParameter(18, "Class", (object)"no-headers-form");
                __builder2.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<Telerik.Blazor.Components.FormItem>(20);
                    // Field is a property name given as a string, so it must match a property on
                    // the bound DTO. Renaming that property without changing this string breaks
                    // the binding.
                    __builder3.AddComponentParameter(21, "Field", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Title"));
                    __builder3.AddComponentParameter(22, "LabelText", (object)"عنوان:");
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            // FormButtons gets an empty fragment, so the form renders no buttons of its own.
            // Saving and deleting go through SaveData and DeleteData.
            __builder.AddAttribute(23, "FormButtons", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            }
            ));
            // MainTelerikForm is assigned here once the form has rendered. GetData depends on this
            // field to call Refresh.
            __builder.AddComponentReferenceCapture(24, (__value) => {
                MainTelerikForm = (Telerik.Blazor.Components.TelerikForm)__value;
            }
            );
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(25, "\r\n\r\n\r\n\r\n");
            // The first rule right-aligns the form button area, the second hides group legends
            // inside no-headers-form, and MainContainer gets 10px of left and right padding.
            __builder.AddMarkupContent(26, "<style>\r\n    .k-actions-start.k-form-buttons {\r\n        justify-content: flex-end;\r\n    }\r\n\r\n    .no-headers-form .k-form-legend {\r\n        display: none;\r\n    }\r\n\r\n    .MainContainer {\r\n        padding-left: 10px;\r\n        padding-right: 10px;\r\n    }\r\n</style>");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
