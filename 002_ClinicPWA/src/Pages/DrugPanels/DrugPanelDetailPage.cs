/*
 * Builds an editing page for one drug panel: a form for its Code and Description, two tabbed grids
 * listing the panel's drugs and diseases, and two modal picker windows for adding more. GetData
 * loads the panel through DrugPanelManager and copies its Drugs and Diseases into separate working
 * lists. The grid toolbar handlers and picker windows change only those working lists, so
 * CurrentEntity keeps the collections as loaded. SaveData compares the working lists against
 * CurrentEntity's collections to get the ids to add and remove. The whole UI is written by hand in
 * BuildRenderTree, which binds the grids and windows to the working lists, selection sets and
 * visibility flags declared here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.DrugPanel;
using Clinic.Application.DTO.View.Drug;
using Clinic.Application.DTO.View.Disease;
using Clinic.Presentation.Data;
using Framework.Common;
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Components.Detail;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.SvgIcons;

namespace Clinic.PWA.Pages.DrugPanels
{

    /// <summary>
    /// Detail page for the base editable component, with GetAllDrugPanelViewDTO as the row type it
    /// is opened from and DrugPanelDTO as the entity it edits; it overrides the base hooks for
    /// loading, creating, saving, deleting and command registration.
    /// </summary>
    public class DrugPanelDetailPage : BaseEditableDetailComponent<GetAllDrugPanelViewDTO, DrugPanelDTO>
    {
        /// <summary>
        /// Set to true at the end of GetData, once the panel and its working lists are in place.
        /// </summary>
        private bool dataLoaded = false;

        /// <summary>
        /// These grid references are filled by the reference captures in BuildRenderTree. The
        /// handlers call Rebind on the two main grids after changing Drugs or Diseases in place,
        /// because the grid keeps the same list instance as its Data.
        /// </summary>
        public TelerikGrid<DrugViewDTO> DrugsGridRef { get; set; }
        public TelerikGrid<DiseaseViewDTO> DiseasesGridRef { get; set; }
        /// <summary>
        /// Captured from the grids inside the two picker windows.
        /// </summary>
        public TelerikGrid<DrugViewDTO> AllDrugsGridRef { get; set; }
        public TelerikGrid<DiseaseViewDTO> AllDiseasesGridRef { get; set; }
        /// <summary>
        /// Candidate lists for the picker windows; they stay null until BindSearchDrugs or
        /// BindSearchDiseases runs and are rebuilt each time a picker is opened.
        /// </summary>
        public List<DrugViewDTO> AllDrugs { get; set; }
        public List<DiseaseViewDTO> AllDiseases { get; set; }
        /// <summary>
        /// Feeds the SelectAll setting of the picker grids' checkbox columns only; the main grids
        /// pass a literal true.
        /// </summary>
        public bool ShouldSelectAll { get; set; }

        /// <summary>
        /// Bound two-way to the Visible setting of the matching modal window; the create handlers
        /// set them to true, and the footer button or the window's Close action sets them back to
        /// false.
        /// </summary>
        public bool AllDrugsIsVisible { get; set; } = false;
        public bool AllDiseasesIsVisible { get; set; } = false;

        #region PageInit    

        public DrugPanelDetailPage()
        {                                                    
        }

        /// <summary>
        /// Returns a fixed title string that does not depend on the loaded panel.
        /// </summary>
        public override string GetPageTitle()
        {
            return "پنل دارویی";
        }

        /// <summary>
        /// Treats rows[0] as the selected list row, so rows must hold at least one element; if it
        /// is not a GetAllDrugPanelViewDTO, the as cast yields null and reading Id throws. The full
        /// panel is then fetched by that Id and becomes CurrentEntity.
        /// </summary>
        public async override Task GetData(List<object> rows, CancellationToken cancellationToken)
        {
            var mainRow = rows[0] as GetAllDrugPanelViewDTO;

            var model = await new DrugPanelManager().Get(mainRow.Id);
            CurrentEntity = model;

            // ToList gives the working lists their own List instances. Later add and remove
            // actions therefore leave CurrentEntity.Drugs and CurrentEntity.Diseases unchanged,
            // and SaveData depends on that to compute the difference.
            Drugs = CurrentEntity.Drugs.ToList();
            Diseases = CurrentEntity.Diseases.ToList();
            // CurrentEntity was just swapped for a new object, so the form is refreshed against
            // it. MainTelerikForm is only set after the first render, so this needs the page to
            // have rendered once.
            MainTelerikForm.Refresh();
            dataLoaded = true;
            StateHasChanged();
        }

        #endregion


        #region Drugs
        /// <summary>
        /// Working list of the panel's drugs; it is the Data of the drugs tab grid and is the list
        /// SaveData reads.
        /// </summary>
        public List<DrugViewDTO> Drugs { get; set; } = new List<DrugViewDTO>();
        /// <summary>
        /// Rows ticked in the drugs tab grid, kept in sync through its SelectedItemsChanged
        /// callback.
        /// </summary>
        private IEnumerable<DrugViewDTO> MainDrugsSelectedItems { get; set; } = new List<DrugViewDTO>();

        /// <summary>
        /// Clears the previous picker selection so earlier picks are not appended again, shows the
        /// drugs window, then loads the candidates that are not yet in the panel.
        /// </summary>
        private async Task DrugsCreateHandler(GridCommandEventArgs args)
        {
            SearchDrugsSelectedItems = new List<DrugViewDTO>();
            AllDrugsIsVisible = true;
            await BindSearchDrugs();
        }
        /// <summary>
        /// Removes each ticked row from Drugs. The selected items come from the grid bound to
        /// Drugs, so List.Remove finds them through the item type's Equals. With nothing ticked,
        /// the loop does nothing and the grid is just rebound.
        /// </summary>
        private async Task DrugsDeleteHandler(GridCommandEventArgs args)
        {
            foreach (var item in MainDrugsSelectedItems)
            {
                Drugs.Remove(item);
            }

            DrugsGridRef.Rebind();
        }
        /// <summary>
        /// Hides the picker and appends whatever was ticked in it. Since the candidates excluded
        /// ids already in Drugs when the window opened, this adds new ids only: with Drugs holding
        /// ids 1 and 2 and drugs 1 to 4 in the catalogue, the picker shows 3 and 4, and ticking 4
        /// leaves Drugs as 1, 2, 4.
        /// </summary>
        public async void CloseDrugsSearch()
        {
            AllDrugsIsVisible = false;
            Drugs.AddRange(SearchDrugsSelectedItems);
            DrugsGridRef.Rebind();
        }
        #endregion

        #region Disease
        /// <summary>
        /// Working list of the panel's diseases; it is the Data of the diseases tab grid and is
        /// read by SaveData.
        /// </summary>
        public List<DiseaseViewDTO> Diseases { get; set; } = new List<DiseaseViewDTO>();
        /// <summary>
        /// Rows ticked in the diseases tab grid, updated through its SelectedItemsChanged callback.
        /// </summary>
        private IEnumerable<DiseaseViewDTO> MainDiseasesSelectedItems { get; set; } = new List<DiseaseViewDTO>();

        /// <summary>
        /// Resets the disease picker selection, opens its window and loads the diseases not yet in
        /// the panel.
        /// </summary>
        private async Task DiseasesCreateHandler(GridCommandEventArgs args)
        {
            SearchDiseasesSelectedItems = new List<DiseaseViewDTO>();
            AllDiseasesIsVisible = true;
            await BindSearchDiseases();
        }
        /// <summary>
        /// Removes each ticked disease from the working list, then rebinds the grid so it shows the
        /// change made in place.
        /// </summary>
        private async Task DiseasesDeleteHandler(GridCommandEventArgs args)
        {
            foreach (var item in MainDiseasesSelectedItems)
            {
                Diseases.Remove(item);
            }

            DiseasesGridRef.Rebind();
        }
        /// <summary>
        /// Hides the disease picker and appends the ticked candidates, which cannot already be in
        /// Diseases because BindSearchDiseases excluded them.
        /// </summary>
        public async void CloseDiseasesSearch()
        {
            AllDiseasesIsVisible = false;
            Diseases.AddRange(SearchDiseasesSelectedItems);
            DiseasesGridRef.Rebind();
        }
        #endregion

        /// <summary>
        /// Ticks made inside the picker windows; they are reset when a picker opens, updated by the
        /// picker grid callbacks and read by the Close methods.
        /// </summary>
        private IEnumerable<DrugViewDTO> SearchDrugsSelectedItems { get; set; } = new List<DrugViewDTO>();
        private IEnumerable<DiseaseViewDTO> SearchDiseasesSelectedItems { get; set; } = new List<DiseaseViewDTO>();

        /// <summary>
        /// Passed to the picker grids' checkbox columns so that rows there are selected only by
        /// their checkbox; the main grids pass false.
        /// </summary>
        public bool CheckBoxOnlySelection { get; set; } = true;
        public string CheckboxId { get; set; } = "checkboxOnlySelection";

        private IEnumerable<DrugViewDTO> gridSelectedItems = new List<DrugViewDTO>();
        /// <summary>
        /// Component parameter whose getter and setter pass the value straight to
        /// gridSelectedItems.
        /// </summary>
        [Parameter]
        public IEnumerable<DrugViewDTO> GridSelectedItems
        {
            get => gridSelectedItems;
            set => gridSelectedItems = value;
        }

        #region PageHelper

        #region AddSaveDelete
        /// <summary>
        /// Replaces CurrentEntity with a fresh DTO first, then calls the base with the same
        /// setDefaultData flag so it works on the new instance.
        /// </summary>
        public override void CreateEmptyNewEntity(bool setDefaultData = true)
        {
            CurrentEntity = new DrugPanelDTO();
            base.CreateEmptyNewEntity(setDefaultData);
        }

        /// <summary>
        /// Only resets CurrentEntity; the drug and disease candidates are loaded later, when a
        /// picker window is opened.
        /// </summary>
        public override async Task BindBaseData(CancellationToken cancellationToken)
        {
            CurrentEntity = new DrugPanelDTO();
        }

        /// <summary>
        /// Starts from every id in the working lists and reads the loaded ids from CurrentEntity,
        /// so CurrentEntity.Drugs and Diseases must be non-null in every form state. Outside Edit
        /// state, all working ids are sent as new and nothing is removed.
        /// </summary>
        public async override Task<object> SaveData(CancellationToken cancellationToken)
        {
            DrugPanelManager manager = new DrugPanelManager();

            List<long> NewDiseaseIds = new List<long>();
            List<long> NewDrugIds = new List<long>();
            List<long> RemoveDiseaseIds = new List<long>();
            List<long> RemoveDrugIds = new List<long>();
            NewDiseaseIds = Diseases.Select(c => c.Id).ToList();
            NewDrugIds = Drugs.Select(c => c.Id).ToList();
            var oldDiseaseIds = CurrentEntity.Diseases.Select(c => c.Id).ToList();
            var oldDrugIds = CurrentEntity.Drugs.Select(c => c.Id).ToList();

            // In Edit state, ids are reduced to their difference. Loaded drugs 1, 2, 3 against
            // working drugs 2, 3, 5 give RemoveDrugIds 1 and NewDrugIds 5, and unchanged ids 2 and
            // 3 are sent in neither list.
            if (FormState == FrameworkPresentation.Shared.FormState.Edit)
            {
                RemoveDiseaseIds = oldDiseaseIds.Where(c => !NewDiseaseIds.Contains(c)).ToList();
                RemoveDrugIds = oldDrugIds.Where(c => !NewDrugIds.Contains(c)).ToList();
                NewDiseaseIds = NewDiseaseIds.Where(c => !oldDiseaseIds.Contains(c)).ToList();
                NewDrugIds = NewDrugIds.Where(c => !oldDrugIds.Contains(c)).ToList();

            }

            // CurrentEntity carries the Code and Description edited through the form, together
            // with the four id lists and FormState. The base save runs only after this await
            // finishes, so it is skipped if CreateOrUpdate throws.
            await manager.CreateOrUpdate(CurrentEntity, NewDiseaseIds, NewDrugIds, RemoveDiseaseIds, RemoveDrugIds, FormState, cancellationToken);

            return await base.SaveData(cancellationToken);
        }

        /// <summary>
        /// Deletes the panel by CurrentEntity.Id, then lets the base finish its delete step.
        /// </summary>
        public override async Task<object> DeleteData(CancellationToken cancellationToken)
        {
            await new DrugPanelManager().Delete(CurrentEntity.Id, cancellationToken);
            return await base.DeleteData(cancellationToken);
        }
        #endregion

        /// <summary>
        /// Registers the delete command before the base adds its own commands.
        /// </summary>
        public override void RegisterCommands()
        {
            RegisterCommand(DeleteCommand.CommandKey);

            base.RegisterCommands();
        }
        #endregion

        /// <summary>
        /// Fetches the drug catalogue with the fixed arguments shown, drops every entry whose Id is
        /// already in Drugs, and projects the rest into new DrugViewDTO objects carrying only Id
        /// and Title. For example, Drugs with ids 2 and 7 and a result of 1, 2, 3, 7 leave AllDrugs
        /// as 1 and 3.
        /// </summary>
        public async Task BindSearchDrugs()
        {
            var filterResult = await new DrugManager().GetAllDrug("", 1, 50000000, "Title", true, 0);
            AllDrugs = filterResult.Result.Where(c => !Drugs.Select(f => f.Id).Contains(c.Id))
                .Select(c => new DrugViewDTO()
                {
                    Id = c.Id,
                    Title = c.Title
                })
                .ToList();
        }

        /// <summary>
        /// Same filtering for diseases: catalogue entries already in Diseases are dropped, and the
        /// rest become new DiseaseViewDTO objects with only Id and Title.
        /// </summary>
        public async Task BindSearchDiseases()
        {
            var filterResult = await new DiseaseManager().GetAllDisease("", 1, 50000000, "Title", true, 0);
            AllDiseases = filterResult.Result.Where(c => !Diseases.Select(f => f.Id).Contains(c.Id))
                .Select(c => new DiseaseViewDTO()
                {
                    Id = c.Id,
                    Title = c.Title
                })
                .ToList();
        }

        /// <summary>
        /// Builds the markup by hand. Blazor diffs renders by these sequence numbers, so they have
        /// to stay fixed literals per position and not be computed. The layout is a media query
        /// listener, a container div holding the form and the tab strip, the two modal pickers
        /// after the div, and an inline style block.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Forwards each of the four media query change events to the handler for the same
            // size.
            builder.OpenComponent<MediaQueryComponent>(0);
            builder.AddAttribute(1, "OnVeryLargeMediaQueryChange", EventCallback.Factory.Create<bool>(this, VeryLargeMediaQueryChange));
            builder.AddAttribute(2, "OnLargeMediaQueryChange", EventCallback.Factory.Create<bool>(this, LargeMediaQueryChange));
            builder.AddAttribute(3, "OnMediumMediaQueryChange", EventCallback.Factory.Create<bool>(this, MediumMediaQueryChange));
            builder.AddAttribute(4, "OnSmallMediaQueryChange", EventCallback.Factory.Create<bool>(this, SmallMediaQueryChange));
            builder.CloseComponent();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "MainContainer auto");

            // The form edits CurrentEntity directly, with FormLayoutColumnsCount columns; because
            // GetData swaps the Model object, it calls Refresh on the captured form.
            builder.OpenComponent<TelerikForm>(8);
            builder.AddAttribute(9, "Model", CurrentEntity);
            builder.AddAttribute(10, "Columns", FormLayoutColumnsCount);
            builder.AddAttribute(11, "ColumnSpacing", "40px");
            // Validates CurrentEntity by its data annotation attributes.
            builder.AddAttribute(12, "FormValidation", (RenderFragment)(validation =>
            {
                validation.OpenComponent<DataAnnotationsValidator>(13);
                validation.CloseComponent();
            }));
            builder.AddAttribute(14, "FormItems", (RenderFragment)(items =>
            {
                // Field values are property names on DrugPanelDTO, so renaming Code or Description
                // there requires changing these strings too.
                items.OpenComponent<FormGroup>(15);
                items.AddAttribute(16, "Columns", SubGroupLayoutColumnsCount);
                items.AddAttribute(17, "ColumnSpacing", "40px");
                items.AddAttribute(18, "Class", "no-headers-form");
                items.AddAttribute(19, "ChildContent", (RenderFragment)(group =>
                {
                    group.OpenComponent<FormItem>(20);
                    group.AddAttribute(21, "Field", "Code");
                    group.AddAttribute(22, "LabelText", "کد:");
                    group.CloseComponent();
                    group.OpenComponent<FormItem>(24);
                    group.AddAttribute(25, "Field", "Description");
                    group.AddAttribute(26, "LabelText", "عنوان:");
                    group.CloseComponent();
                }));
                items.CloseComponent();

                items.OpenComponent<FormGroup>(28);
                items.AddAttribute(29, "Columns", 1);
                items.AddAttribute(30, "ColumnSpacing", "40px");
                items.AddAttribute(31, "Class", "no-headers-form");
                items.AddAttribute(32, "ChildContent", (RenderFragment)(group =>
                {
                    group.OpenComponent<FormItem>(33);
                    group.AddAttribute(34, "Template", (RenderFragment)(template => { }));
                    group.CloseComponent();
                }));
                items.CloseComponent();
            }));
            // An empty FormButtons fragment replaces the form's default buttons, so the form
            // renders none of its own.
            builder.AddAttribute(35, "FormButtons", (RenderFragment)(buttons => { }));
            // Stores the rendered form in MainTelerikForm, which GetData refreshes.
            builder.AddComponentReferenceCapture(36, value => MainTelerikForm = (TelerikForm)value);
            builder.CloseComponent();

            builder.OpenComponent<TelerikTabStrip>(38);
            builder.AddAttribute(39, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<TabStripTab>(40);
                tabs.AddAttribute(41, "Title", "داروها");
                tabs.AddAttribute(42, "ChildContent", (RenderFragment)(tab =>
                {
                    // Data is the Drugs list instance itself, and the two-way selection feeds
                    // MainDrugsSelectedItems, which the delete handler reads.
                    tab.OpenComponent<FenvitorGrid<DrugViewDTO>>(43);
                    tab.AddAttribute(44, "SelectionMode", GridSelectionMode.Multiple);
                    tab.AddAttribute(45, "Data", Drugs);
                    tab.AddAttribute(46, "SelectedItems", MainDrugsSelectedItems);
                    tab.AddAttribute(47, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<DrugViewDTO>>(this, value => MainDrugsSelectedItems = value));
                    tab.AddAttribute(48, "GridColumns", (RenderFragment)(columns =>
                    {
                        columns.OpenComponent<GridCheckboxColumn>(49);
                        columns.AddAttribute(50, "SelectAll", true);
                        columns.AddAttribute(51, "CheckBoxOnlySelection", false);
                        columns.CloseComponent();
                        columns.OpenComponent<GridColumn>(53);
                        columns.AddAttribute(54, "Field", "Title");
                        columns.AddAttribute(55, "Title", "عنوان");
                        columns.CloseComponent();
                    }));
                    // The plus button opens the drug picker, and the minus button removes the
                    // ticked rows.
                    tab.AddAttribute(56, "GridToolBarTemplate", (RenderFragment)(toolbar =>
                    {
                        toolbar.OpenComponent<GridCommandButton>(57);
                        toolbar.AddAttribute(58, "Command", "Add");
                        toolbar.AddAttribute(59, "Icon", SvgIcon.Plus);
                        toolbar.AddAttribute(60, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, DrugsCreateHandler));
                        toolbar.AddAttribute(61, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(62, "اضافه کردن دارو")));
                        toolbar.CloseComponent();
                        toolbar.OpenComponent<GridCommandButton>(64);
                        toolbar.AddAttribute(65, "Command", "Add");
                        toolbar.AddAttribute(66, "Icon", SvgIcon.Minus);
                        toolbar.AddAttribute(67, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, DrugsDeleteHandler));
                        toolbar.AddAttribute(68, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(69, "حذف دارو")));
                        toolbar.CloseComponent();
                    }));
                    // The captured instance is stored in DrugsGridRef, which the add and remove
                    // paths rebind.
                    tab.AddComponentReferenceCapture(70, value => DrugsGridRef = (FenvitorGrid<DrugViewDTO>)value);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(72);
                tabs.AddAttribute(73, "Title", "بیماریها");
                tabs.AddAttribute(74, "ChildContent", (RenderFragment)(tab =>
                {
                    // Mirrors the drugs tab: bound to Diseases, with its selection feeding
                    // MainDiseasesSelectedItems.
                    tab.OpenComponent<FenvitorGrid<DiseaseViewDTO>>(75);
                    tab.AddAttribute(76, "SelectionMode", GridSelectionMode.Multiple);
                    tab.AddAttribute(77, "Data", Diseases);
                    tab.AddAttribute(78, "SelectedItems", MainDiseasesSelectedItems);
                    tab.AddAttribute(79, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<DiseaseViewDTO>>(this, value => MainDiseasesSelectedItems = value));
                    tab.AddAttribute(80, "GridColumns", (RenderFragment)(columns =>
                    {
                        columns.OpenComponent<GridCheckboxColumn>(81);
                        columns.AddAttribute(82, "SelectAll", true);
                        columns.AddAttribute(83, "CheckBoxOnlySelection", false);
                        columns.CloseComponent();
                        columns.OpenComponent<GridColumn>(85);
                        columns.AddAttribute(86, "Field", "Title");
                        columns.AddAttribute(87, "Title", "عنوان");
                        columns.CloseComponent();
                    }));
                    // The plus button opens the disease picker, and the minus button removes the
                    // ticked diseases.
                    tab.AddAttribute(88, "GridToolBarTemplate", (RenderFragment)(toolbar =>
                    {
                        toolbar.OpenComponent<GridCommandButton>(89);
                        toolbar.AddAttribute(90, "Command", "Add");
                        toolbar.AddAttribute(91, "Icon", SvgIcon.Plus);
                        toolbar.AddAttribute(92, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, DiseasesCreateHandler));
                        toolbar.AddAttribute(93, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(94, "اضافه کردن بیماری")));
                        toolbar.CloseComponent();
                        toolbar.OpenComponent<GridCommandButton>(96);
                        toolbar.AddAttribute(97, "Command", "Add");
                        toolbar.AddAttribute(98, "Icon", SvgIcon.Minus);
                        toolbar.AddAttribute(99, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, DiseasesDeleteHandler));
                        toolbar.AddAttribute(100, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(101, "حذف بیماری")));
                        toolbar.CloseComponent();
                    }));
                    tab.AddComponentReferenceCapture(102, value => DiseasesGridRef = (FenvitorGrid<DiseaseViewDTO>)value);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            // Drug picker window. Its titlebar Close action only clears AllDrugsIsVisible through
            // VisibleChanged and appends nothing; only the footer button, through
            // CloseDrugsSearch, adds the ticked drugs.
            builder.OpenComponent<TelerikWindow>(104);
            builder.AddAttribute(105, "Modal", true);
            builder.AddAttribute(106, "Visible", AllDrugsIsVisible);
            builder.AddAttribute(107, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => AllDrugsIsVisible = value));
            builder.AddAttribute(108, "WindowTitle", (RenderFragment)(title => title.AddMarkupContent(109, "<strong>انتخاب دارو</strong>")));
            builder.AddAttribute(110, "WindowActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<WindowAction>(111);
                actions.AddAttribute(112, "Name", "Close");
                actions.CloseComponent();
            }));
            builder.AddAttribute(113, "WindowContent", (RenderFragment)(content =>
            {
                // Lists AllDrugs, the candidates not yet in the panel, and keeps
                // SearchDrugsSelectedItems in sync with its ticks.
                content.OpenComponent<FenvitorGrid<DrugViewDTO>>(114);
                content.AddAttribute(115, "SelectionMode", GridSelectionMode.Multiple);
                content.AddAttribute(116, "Data", AllDrugs);
                content.AddAttribute(117, "SelectedItems", SearchDrugsSelectedItems);
                content.AddAttribute(118, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<DrugViewDTO>>(this, value => SearchDrugsSelectedItems = value));
                // The toolbar holds only a spacer element, with no commands.
                content.AddAttribute(119, "GridToolBarTemplate", (RenderFragment)(toolbar => toolbar.AddMarkupContent(120, "<span class=\"k-toolbar-spacer\"></span>")));
                content.AddAttribute(121, "GridColumns", (RenderFragment)(columns =>
                {
                    // Unlike the main grids, this checkbox column takes its settings from
                    // ShouldSelectAll and CheckBoxOnlySelection.
                    columns.OpenComponent<GridCheckboxColumn>(122);
                    columns.AddAttribute(123, "SelectAll", ShouldSelectAll);
                    columns.AddAttribute(124, "CheckBoxOnlySelection", CheckBoxOnlySelection);
                    columns.CloseComponent();
                    columns.OpenComponent<GridColumn>(126);
                    columns.AddAttribute(127, "Field", "Title");
                    columns.AddAttribute(128, "Title", "عنوان");
                    columns.CloseComponent();
                }));
                content.AddComponentReferenceCapture(129, value => AllDrugsGridRef = (FenvitorGrid<DrugViewDTO>)value);
                content.CloseComponent();
            }));
            builder.AddAttribute(130, "WindowFooter", (RenderFragment)(footer =>
            {
                // The footer button commits the selection through CloseDrugsSearch.
                footer.OpenComponent<TelerikButton>(131);
                footer.AddAttribute(132, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDrugsSearch));
                footer.AddAttribute(133, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(134, "انتخاب")));
                footer.CloseComponent();
            }));
            builder.CloseComponent();

            // Disease picker window, working the same way: the Close action hides it without
            // changes, and the footer button calls CloseDiseasesSearch to append the ticked
            // diseases.
            builder.OpenComponent<TelerikWindow>(136);
            builder.AddAttribute(137, "Modal", true);
            builder.AddAttribute(138, "Visible", AllDiseasesIsVisible);
            builder.AddAttribute(139, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => AllDiseasesIsVisible = value));
            builder.AddAttribute(140, "WindowTitle", (RenderFragment)(title => title.AddMarkupContent(141, "<strong>انتخاب بیماری</strong>")));
            builder.AddAttribute(142, "WindowActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<WindowAction>(143);
                actions.AddAttribute(144, "Name", "Close");
                actions.CloseComponent();
            }));
            builder.AddAttribute(145, "WindowContent", (RenderFragment)(content =>
            {
                // Lists AllDiseases and records its ticks in SearchDiseasesSelectedItems.
                content.OpenComponent<FenvitorGrid<DiseaseViewDTO>>(146);
                content.AddAttribute(147, "SelectionMode", GridSelectionMode.Multiple);
                content.AddAttribute(148, "Data", AllDiseases);
                content.AddAttribute(149, "SelectedItems", SearchDiseasesSelectedItems);
                content.AddAttribute(150, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<DiseaseViewDTO>>(this, value => SearchDiseasesSelectedItems = value));
                content.AddAttribute(151, "GridToolBarTemplate", (RenderFragment)(toolbar => toolbar.AddMarkupContent(152, "<span class=\"k-toolbar-spacer\"></span>")));
                content.AddAttribute(153, "GridColumns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<GridCheckboxColumn>(154);
                    columns.AddAttribute(155, "SelectAll", ShouldSelectAll);
                    columns.AddAttribute(156, "CheckBoxOnlySelection", CheckBoxOnlySelection);
                    columns.CloseComponent();
                    columns.OpenComponent<GridColumn>(158);
                    columns.AddAttribute(159, "Field", "Title");
                    columns.AddAttribute(160, "Title", "عنوان");
                    columns.CloseComponent();
                }));
                content.AddComponentReferenceCapture(161, value => AllDiseasesGridRef = (FenvitorGrid<DiseaseViewDTO>)value);
                content.CloseComponent();
            }));
            builder.AddAttribute(162, "WindowFooter", (RenderFragment)(footer =>
            {
                footer.OpenComponent<TelerikButton>(163);
                footer.AddAttribute(164, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDiseasesSearch));
                footer.AddAttribute(165, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(166, "انتخاب")));
                footer.CloseComponent();
            }));
            builder.CloseComponent();

            // Inline styles push the form button area to the end, hide group legends in groups
            // with the no-headers-form class (used by both groups above), and pad the
            // MainContainer div.
            builder.AddMarkupContent(168, "<style>\r\n    .k-actions-start.k-form-buttons {\r\n        justify-content: flex-end;\r\n    }\r\n\r\n    .no-headers-form .k-form-legend {\r\n        display: none;\r\n    }\r\n\r\n    .MainContainer {\r\n        padding-left: 10px;\r\n        padding-right: 10px;\r\n    }\r\n</style>");
        }
    }
}
