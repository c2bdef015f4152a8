/*
 * Edits a test panel together with the tests and diseases linked to it. GetData loads the panel
 * and copies its tests and diseases into the working Tests and Diseases lists that the two main
 * grids show. The add handlers open a search popup filled by BindSearchTests or
 * BindSearchDiseases, and closing that popup appends the chosen items. The delete handlers change
 * only the working lists. SaveData compares those lists with the ids still held on CurrentEntity
 * and sends the additions and removals in one CreateOrUpdate call.
 */
using Framework.Common;
using Framework.Presentation.PWAComponents.Components.Detail;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Telerik.Blazor.Components;
using Telerik.SvgIcons;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.Disease;
using Clinic.Application.DTO.View.Test;
using Clinic.Application.DTO.View.TestPanel;
using Clinic.Presentation.Data;
using FrameworkPresentation.Shared;

namespace Clinic.PWA.Pages.TestPanels;

public partial class TestPanelDetailPage : BaseEditableDetailComponent<GetAllTestPanelViewDTO, TestPanelDTO>
{

   
    public TelerikGrid<TestViewDTO> TestsGridRef { get; set; }
    public TelerikGrid<DiseaseViewDTO> DiseasesGridRef { get; set; }
    
    public TelerikGrid<TestViewDTO> AllTestsGridRef { get; set; }
    public TelerikGrid<DiseaseViewDTO> AllDiseasesGridRef { get; set; }
    public List<TestViewDTO> AllTests { get; set; }
    public List<DiseaseViewDTO> AllDiseases { get; set; }
    public bool ShouldSelectAll { get; set; }
    /// <summary>
    /// Tests and Diseases are the copies the grids edit; CurrentEntity keeps its loaded collections
    /// so SaveData can compare against them.
    /// </summary>
    public List<TestViewDTO> Tests { get; set; } = new List<TestViewDTO>() ;

    public List<DiseaseViewDTO> Diseases { get; set; } = new List<DiseaseViewDTO>();
    /// <summary>
    /// Rows chosen in the main grids, read by the delete handlers.
    /// </summary>
    private IEnumerable<TestViewDTO> MainTestsSelectedItems { get; set; } = new List<TestViewDTO>();
    private IEnumerable<DiseaseViewDTO> MainDiseasesSelectedItems { get; set; } = new List<DiseaseViewDTO>();
    /// <summary>
    /// Rows chosen in the search popups; they are cleared when a popup opens and appended when it
    /// closes.
    /// </summary>
    private IEnumerable<TestViewDTO> SearchTestsSelectedItems { get; set; } = new List<TestViewDTO>();
    private IEnumerable<DiseaseViewDTO> SearchDiseasesSelectedItems { get; set; } = new List<DiseaseViewDTO>();

    public bool CheckBoxOnlySelection { get; set; } = true;

    public string CheckboxId { get; set; } = "checkboxOnlySelection";
    
    
    private bool dataLoaded = false;
    private IEnumerable<TestViewDTO> gridSelectedItems = new List<TestViewDTO>();

    

    public TestPanelDetailPage()
    {
    }

    public override string GetPageTitle()
    {
        return "پنل آزمایشات"; 
    }

    public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
    {
        var entity = rows[0] as GetAllTestPanelViewDTO;
        var response = await new TestPanelManager().Get(entity.Id, default);

        CurrentEntity = response;

        // ToList makes new lists, so adding or removing grid rows leaves CurrentEntity.Tests and
        // CurrentEntity.Diseases as they were loaded.
        Tests = CurrentEntity.Tests.ToList();
        Diseases = CurrentEntity.Diseases.ToList();
        
        MainTelerikForm.Refresh();
        
        dataLoaded = true;
        StateHasChanged();
    }
    
    
    private async Task TestsCreateHandler(GridCommandEventArgs args)
    {
         // Clearing here stops picks from an earlier popup from being appended again on the next
         // close.
         SearchTestsSelectedItems = new List<TestViewDTO>();
        AllTestsIsVisible = true;

        // The search list leaves out tests already in Tests, so only tests not yet linked are
        // offered.
        await BindSearchTests();
    }



    private async Task TestsDeleteHandler(GridCommandEventArgs args)
    {
        // Only the working list changes here; the server learns of the removal when SaveData
        // compares the lists.
        foreach (var testViewDto in MainTestsSelectedItems)
        {
            Tests.Remove(testViewDto);
        }

        TestsGridRef.Rebind();
    }

    
    public async void CloseTestsSearch()
    {
        AllTestsIsVisible = false;

        // BindSearchTests built the popup list without ids already in Tests, so these picks do not
        // duplicate rows that were already linked.
        Tests.AddRange(SearchTestsSelectedItems);

        TestsGridRef.Rebind();
    }
    
    
    
    private async Task DiseasesCreateHandler(GridCommandEventArgs args)
    {
        
        SearchDiseasesSelectedItems = new List<DiseaseViewDTO>();
        AllDiseasesIsVisible = true;

        await BindSearchDiseases();
    }



    private async Task DiseasesDeleteHandler(GridCommandEventArgs args)
    {
        foreach (var diseaseViewDto in MainDiseasesSelectedItems)
        {
            Diseases.Remove(diseaseViewDto);
        }

        DiseasesGridRef.Rebind();
    }

    
    
    public async void CloseDiseasesSearch()
    {
        AllDiseasesIsVisible = false;

        // Works like CloseTestsSearch, using the disease list that BindSearchDiseases filtered.
        Diseases.AddRange(SearchDiseasesSelectedItems);

        DiseasesGridRef.Rebind();
    }
    
    
    



    
    
    /// <summary>
    /// Exposes the gridSelectedItems field as a component parameter.
    /// </summary>
    [Parameter]
    public IEnumerable<TestViewDTO> GridSelectedItems
    {
        get => gridSelectedItems;
        set => gridSelectedItems = value;
    }
    
    
    
    
    
    public override void CreateEmptyNewEntity(bool setDefaultData = true)
    {
        CurrentEntity = new TestPanelDTO();
        base.CreateEmptyNewEntity(setDefaultData);
    }


    public override async Task BindBaseData(CancellationToken cancellationToken)
    {
        
        CurrentEntity = new TestPanelDTO();
    }

    public override async Task<object> SaveData(CancellationToken cancellationToken)
    {
        var manager = new TestPanelManager();


        List<long> NewDiseaseIds = new List<long> ();
        List<long> NewTestIds = new List<long>();
        List<long> ToRemoveDiseaseIds = new List<long>();
        List<long> ToRemoveTestIds = new List<long>();
        
        // Example in edit mode: loaded tests {1,2,3} and working tests {2,3,4} give
        // ToRemoveTestIds {1} and NewTestIds {4}.
        NewDiseaseIds = Diseases.Select(c => c.Id ).ToList();
        NewTestIds = Tests.Select(c => c.Id ).ToList();

        var oldDiseaseIds = CurrentEntity.Diseases.Select(c => c.Id).ToList();
        var oldTestIds = CurrentEntity.Tests.Select(c => c.Id).ToList();

        // The difference is worked out only when editing; in any other form state every current id
        // is sent as new and both removal lists stay empty.
        if (FormState == FormState.Edit)
        {
            ToRemoveDiseaseIds = oldDiseaseIds.Where(c => !NewDiseaseIds.Contains(c)).ToList();
            ToRemoveTestIds = oldTestIds.Where(c => !NewTestIds.Contains(c)).ToList();
            
            NewDiseaseIds = NewDiseaseIds.Where(c => !oldDiseaseIds.Contains(c)).ToList();
            NewTestIds = NewTestIds.Where(c => !oldTestIds.Contains(c)).ToList();
        }
        
        // The manager saves the panel and its links before base.SaveData runs.
        await manager.CreateOrUpdate(CurrentEntity,NewDiseaseIds, NewTestIds,ToRemoveDiseaseIds,ToRemoveTestIds, FormState, cancellationToken);
        return await base.SaveData(cancellationToken);
    }


    public override async Task<object> DeleteData(CancellationToken cancellationToken)
    {
        await new TestPanelManager().Delete(CurrentEntity.Id, cancellationToken);
        return await base.DeleteData(cancellationToken);
    }


    public override void RegisterCommands()
    {
        // Registers the delete command under a fixed id string before the base registrations run.
        RegisterCommand(DeleteCommand, "{4CE9340E-5C96-482F-8683-E5801D6EAD40}");
        base.RegisterCommands();
    }

    public async Task BindSearchTests()
    {
        // Asks for page 1 with a page size of 50000000, sorted by Title, so one call fills the
        // popup.
        var result = await new TestManager().GetAllTest(string.Empty, 1, 50000000, nameof(GetAllTestViewDTO.Title));
        
        // Keeps only results whose id is not already in Tests and maps each one to a TestViewDTO
        // with just Id and Title.
        AllTests = result.Result.Where(c => !Tests.Select(f => f.Id).Contains(c.Id)).Select(c => new TestViewDTO()
        {
            Id = c.Id,
            Title = c.Title,
        }).ToList();
    }
    
    
    
    public async Task BindSearchDiseases()
    {
        var result = await new DiseaseManager().GetAllDisease(string.Empty, 1, 50000000, nameof(GetAllDiseaseViewDTO.Title));
        
        AllDiseases = result.Result.Where(c => !Diseases.Select(f => f.Id).Contains(c.Id)).Select(c => new DiseaseViewDTO()
        {
            Id = c.Id,
            Title = c.Title,
        }).ToList();
    }

    /// <summary>
    /// Bound to the visibility of the search popups; the create handlers set them and the close
    /// methods clear them.
    /// </summary>
    public bool AllTestsIsVisible { get; set; }
    
    public bool AllDiseasesIsVisible { get; set; }
}
