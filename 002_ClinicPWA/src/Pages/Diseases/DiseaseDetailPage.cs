/*
 * Shows, creates, saves and deletes a single disease record through a shared detail-page base
 * class. The view DTO from the list identifies the record and the edit DTO is what the form edits.
 * Each data step creates a new DiseaseManager, and the base-class handler for that step runs only
 * after the manager call has awaited. CurrentEntity is the state shared by every handler and the
 * bound form.
 */
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.Disease;
using Clinic.Presentation.Data;
using Framework.Presentation.PWAComponents.Components.Detail;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using DiseaseDTO = Clinic.Application.DTO.View.Disease.GetAllDiseaseViewDTO;
using EditDiseaseDTO = Clinic.Application.DTO.Edit.BloodType.DiseaseDTO;

namespace Clinic.PWA.Pages.Diseases;

public partial class DiseaseDetailPage : BaseEditableDetailComponent<DiseaseDTO, EditDiseaseDTO>
{

    #region Constructors
    public DiseaseDetailPage()
    {
    }
    #endregion

    #region Properties
    #endregion


    #region Base Components Event
    /// <summary>
    /// Returns a fixed title string for the page header.
    /// </summary>
    public override string GetPageTitle()
    {
        return "بیماری";
    }

    /// <summary>
    /// Only the first selected row is used. If rows is empty the indexer throws, and if that row is
    /// not a DiseaseDTO the cast gives null and reading Id throws. The entity is then reloaded by
    /// Id instead of being taken from the list row.
    /// </summary>
    public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
    {
        var selectedEntity = rows[0] as DiseaseDTO;
        var data = await new DiseaseManager().Get(selectedEntity!.Id, default);
        CurrentEntity = data;

        // The form is refreshed before StateHasChanged so the re-render shows the newly assigned
        // entity.
        MainTelerikForm!.Refresh();
        StateHasChanged();
    }

    public override void CreateEmptyNewEntity(bool setDefaultData = true)
    {
        // The blank entity is assigned before the base call, so any default data the base applies
        // lands on this new object.
        CurrentEntity = new();
        base.CreateEmptyNewEntity(setDefaultData);
    }

    public override async Task BindBaseData(CancellationToken cancellationToken)
    {
        // Starts the page with an empty entity before any record is loaded.
        CurrentEntity = new();
    }

    public override async Task<object> SaveData(CancellationToken cancellationToken)
    {
        // Persistence runs first, so the base save logic runs only after CreateOrUpdate has
        // completed.
        await new DiseaseManager().CreateOrUpdate(CurrentEntity, FormState, cancellationToken);
        return await base.SaveData(cancellationToken);
    }


    public override async Task<object> DeleteData(CancellationToken cancellationToken)
    {
        // Deletes by the Id of the entity currently bound to the form.
        await new DiseaseManager().Delete(CurrentEntity.Id, cancellationToken);
        return await base.DeleteData(cancellationToken);
    }
    #endregion

    #region Commands
    public override void RegisterCommands()
    {
        // Delete is registered here before the base class registers its own commands.
        RegisterCommand(DeleteCommand, "{CFA61EFB-A92C-43BE-A348-236A0E8914DC}");
        base.RegisterCommands();
    }

    #endregion
}
