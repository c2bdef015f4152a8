/*
 * A Blazor detail page that shows, creates, edits and deletes a single patient. GetData loads the
 * full patient for the selected row and turns its birth date into a Persian calendar string held
 * in BirthDate. SaveData turns that string back into a Gregorian date before PatientManager stores
 * the entity. BindBaseData resets the entity and fills the gender choices. Saving and deleting
 * each call PatientManager first and then the base class.
 */
using Clinic.Application.DTO.Edit.Patient;
using Clinic.Application.DTO.View.Country;
using Clinic.Application.DTO.View.Patient;
using Clinic.Presentation.Data;
using DNTPersianUtils.Core;
using Framework.Common.CultureHelper;
using Framework.Presentation.PWAComponents.Components.Detail;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.Shared.Guids;
using Microsoft.AspNetCore.Components.Forms;
using Telerik.Blazor.Components;

namespace Clinic.PWA.Pages.Patients;

public partial class PatientDetailPage : BaseEditableDetailComponent<GetAllPatientViewDTO, PatientDTO>
{
    public string BirthDate { get; set; }

    private List<GetAllCountryViewDTO> CountryDropDownData { get; set; }
    public IEnumerable<Gender> GenderDropDownData { get; set; }

    public PatientDetailPage()
    {
    }

    public override string GetPageTitle() => "پرونده بیمار";


    public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
    {

        // Only the first selected row is read, and the as cast means it must be a
        // GetAllPatientViewDTO.
        var model = rows[0] as GetAllPatientViewDTO;
        var entity = await new PatientManager().Get(model.Id, default);

        CurrentEntity = entity;
        // A patient with no birth date shows an empty string, which SaveData turns back into null.
        BirthDate = CurrentEntity.BirthDate.HasValue ? CurrentEntity.BirthDate.Value.ToPersianDate() : "";

        // Refreshing the form and then re-rendering makes the newly loaded entity appear.
        MainTelerikForm.Refresh();
        StateHasChanged();
    }

    public override void CreateEmptyNewEntity(bool setDefaultData = true)
    {
        CurrentEntity = new();
        // A fresh entity is assigned before the base class handles setDefaultData.
        base.CreateEmptyNewEntity(setDefaultData);
    }
    public override async Task BindBaseData(CancellationToken cancellationToken)
    {
        CurrentEntity = new();

        // Gender is held as a bool: true is shown as male and false as female.
        GenderDropDownData = new List<Gender>
        {
            new () { value = true, Title = "مرد" },
            new () { value = false, Title = "زن" }
        };



    }
    long oldSelectedCountry = -1;


    public override async Task<object> SaveData(CancellationToken cancellationToken)
    {
        // An empty birth date field clears BirthDate, so clearing the field clears the stored date.
        if (!string.IsNullOrEmpty(BirthDate))
        {
            // Turns the Persian calendar text from the form into a Gregorian DateTime.
            CurrentEntity.BirthDate = PersianDateTimeUtils.ToGregorianDateTime(BirthDate, false);
        }
        else
        {
            CurrentEntity.BirthDate = null;
        }
        // The store call is awaited first, so base.SaveData runs only after the patient is saved.
        await new PatientManager().CreateOrUpdate(CurrentEntity, FormState, cancellationToken);
        return await base.SaveData(cancellationToken);
    }

    public override async Task<object> DeleteData(CancellationToken cancellationToken)
    {
        await new PatientManager().Delete(CurrentEntity.Id, cancellationToken);
        return await base.DeleteData(cancellationToken);
    }
    public override void RegisterCommands()
    {
        // The delete command is registered before the base class registers its own commands.
        RegisterCommand(DeleteCommand, Isk10.IdentityDictionary);

        base.RegisterCommands();
    }
}
