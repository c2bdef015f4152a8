/*
 * Edits one service record in a detail form built on the editable detail base. GetData takes the
 * selected list row, loads the full ServiceDTO by its Id through ServiceManager and refreshes the
 * form. Save and delete call ServiceManager first and only then defer to the base implementation,
 * so a thrown exception skips the base step.
 */
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.Edit.Specialty;
using Clinic.Application.DTO.View.Service;
using Clinic.Application.DTO.View.Specialty;
using Clinic.Presentation.Data;

using Framework.Common;
using Framework.Presentation.PWAComponents.Components.Detail;


namespace Clinic.PWA.Pages.Services
{
    public partial class ServiceDetailPage :
        BaseEditableDetailComponent<GetAllServiceViewDTO, ServiceDTO>
    {
        public override string GetPageTitle()
        {
            return "خدمت";
        }

        public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
        {
            // Only the first selected row is used. It must be a GetAllServiceViewDTO, otherwise
            // row is null and reading Id throws.
            GetAllServiceViewDTO row = rows[0] as GetAllServiceViewDTO;
            var data = await new ServiceManager().Get(row.Id);
            CurrentEntity = data;
            // CurrentEntity was replaced with a new instance, so the form is refreshed and a
            // render is requested.
            MainTelerikForm.Refresh();
            StateHasChanged();
        }

        public override void CreateEmptyNewEntity(bool setDefaultData = true)
        {
            // CurrentEntity is replaced before the base call, so the base works on the fresh
            // ServiceDTO and not on the previously loaded record.
            CurrentEntity = new ServiceDTO();
            base.CreateEmptyNewEntity(setDefaultData);
        }

        public override async Task BindBaseData(CancellationToken cancellationToken)
        {
            // No lookup data is loaded here; the method has no await, so it completes
            // synchronously.
            CurrentEntity = new ServiceDTO();
        }

        public override async Task<object> SaveData(CancellationToken cancellationToken)
        {
            // FormState is passed along with the entity.
            await new ServiceManager().CreateOrUpdate(CurrentEntity, FormState, cancellationToken);

            return await base.SaveData(cancellationToken);
        }

        public override async Task<object> DeleteData(CancellationToken cancellationToken)
        {
            await new ServiceManager().Delete(CurrentEntity.Id, cancellationToken);
            return await base.DeleteData(cancellationToken);
        }

        public override void RegisterCommands()
        {
            // Delete is registered under its own identifier before the base registrations run.
            RegisterCommand(DeleteCommand, "{DADF9BA8-AA28-423E-B0CC-89BA6A666346}");
            base.RegisterCommands();
        }
    }
}
