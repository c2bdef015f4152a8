/*
 * Supplies the data side of the country detail page, with CurrentEntity as the state shared with
 * the form in the render tree. GetData loads the full CountryDTO for the row picked in the list.
 * CreateEmptyNewEntity and BindBaseData reset CurrentEntity to a blank DTO. SaveData and
 * DeleteData pass CurrentEntity, or its Id, to a new CountryManager and then defer to the base
 * implementation.
 */
using System.Threading.Tasks;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.Country;
using Clinic.Application.DTO.View;
using Framework.Common;
using Clinic.Presentation.Data;
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Components.Detail;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using System.Threading;
using System.Collections.Generic;

namespace Clinic.PWA.Pages.Country
{
	public partial class CountryDetailPage : BaseEditableDetailComponent<GetAllCountryViewDTO, CountryDTO>
	{

		#region خواندن و بازخوانی داده های نمایشی


		public override string GetPageTitle()
		{
			return "کشور";
		}

		public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
		{
			// Only the first row is used. Rows hold list-view DTOs, so only the Id is taken from
			// it and the edit DTO is fetched separately.
			GetAllCountryViewDTO selectedGetAllCountryViewDTO = rows[0] as GetAllCountryViewDTO;

			CountryDTO countryDTO = await new CountryManager().Get(selectedGetAllCountryViewDTO.Id, default);
			CurrentEntity = countryDTO;
			// Refresh makes the form show the newly assigned model before StateHasChanged
			// re-renders the page.
			MainTelerikForm.Refresh();
			base.StateHasChanged();
		}
		public override void CreateEmptyNewEntity(bool setDefaultData = true)
		{
			CurrentEntity = new CountryDTO();
			// The base call comes after the assignment, so whatever it does with CurrentEntity
			// sees the fresh DTO.
			base.CreateEmptyNewEntity(setDefaultData);
		}
		public override async Task BindBaseData(CancellationToken cancellationToken)
		{
			CurrentEntity = new CountryDTO();


		}
		#endregion

		#region ذخیره
		public override async Task<object> SaveData(CancellationToken cancellationToken)
		{
			// CreateOrUpdate receives FormState along with the entity. Its result is not used, and
			// the value returned comes from the base SaveData.
			await new CountryManager().CreateOrUpdate(this.CurrentEntity, FormState, cancellationToken);

			return await base.SaveData(cancellationToken);
		}
		#endregion

		#region حذف
		public override async Task<object> DeleteData(CancellationToken cancellationToken)
		{
			await new CountryManager().Delete(this.CurrentEntity.Id, cancellationToken);
			return await base.DeleteData(cancellationToken);
		}
		#endregion

		#region ثبت کلید های میانبر و دستور

		public override void RegisterCommands()
		{
			// Binds the delete command to this key string before the base registrations run.
			RegisterCommand(DeleteCommand, "{F5E4C7C1-4CFA-48C0-9A64-074063B8A5AD}");

			base.RegisterCommands();
		}



		#endregion

	}
}
