/*
 * Loads, edits, saves and deletes one specialty record through SpecialtyManager, keeping it in
 * CurrentEntity, which is inherited from the editable detail base. GetData fetches the full record
 * for the selected row's Id. CreateEmptyNewEntity and BindBaseData reset CurrentEntity to a new
 * object. SaveData and DeleteData call the manager first, then return the base implementation's
 * result.
 */
#pragma warning disable CS8618
using Clinic.Application.DTO.View.Specialty;
using Clinic.Application.DTO.Edit.Specialty;
using Clinic.Presentation.Data;
using Framework.Common;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Components.Detail;
using Framework.Presentation.PWAComponents.Command;
using Telerik.Blazor.Components;
using Framework.Presentation.PWAComponents.Controls;

namespace Clinic.PWA.Pages.Specialties;

public partial class SpecialityDetailPage : BaseEditableDetailComponent<GetAllSpecialtyViewDTO, SpecialtyDTO>
{
    #region ===[[ Common ]]===
    public TelerikTreeView MainTelerikTreeView { get; set; }

    public SpecialityDetailPage()
    {
    }
    public override string GetPageTitle()
    {
        return "تخصص";
    }
    #endregion

    #region ===[[ Data ]]===

    public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
    {
        // Only the first of the passed rows is read, cast to the list's view type so its Id can be
        // used for the lookup.
        var row = rows[0] as GetAllSpecialtyViewDTO;

        var res = await new SpecialtyManager().Get(row.Id);
        CurrentEntity = res;
        // The form is refreshed and a re-render requested after CurrentEntity is replaced, so the
        // page shows the fetched record.
        MainTelerikForm.Refresh();
        StateHasChanged();
    }

    public override void CreateEmptyNewEntity(bool setDefaultData = true)
    {
        // CurrentEntity is replaced before the base call, so the base method runs with the fresh
        // empty object already in place.
        CurrentEntity = new();
        base.CreateEmptyNewEntity(setDefaultData);
    }

    public override async Task BindBaseData(CancellationToken cancellationToken)
    {
        CurrentEntity = new();
    }

    public override async Task<object> SaveData(CancellationToken cancellationToken)
    {
        // The create-or-update call receives the form state as well as the entity, and must finish
        // before the base save result is returned.
        await new SpecialtyManager().CreateOrUpdate(CurrentEntity, FormState, cancellationToken);
        return await base.SaveData(cancellationToken);
    }

    public override async Task<object> DeleteData(CancellationToken cancellationToken)
    {
        await new SpecialtyManager().Delete(CurrentEntity.Id, cancellationToken);
        return await base.DeleteData(cancellationToken);
    }

    #endregion

    #region ===[[ Commands ]]===
    public override void RegisterCommands()
    {
        // Delete is registered under a fixed identifier string before the base registrations run.
        RegisterCommand(DeleteCommand, "{3DFEE6FA-90B6-4AED-BFFB-A7F23B0F52C6}");
        base.RegisterCommands();
    }
    #endregion
}
