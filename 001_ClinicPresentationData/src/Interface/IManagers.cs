// The manager interfaces of Clinic.Presentation.Interface, one per manager in Clinic.Presentation.Data.
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.Edit.City;
using Clinic.Application.DTO.Edit.Patient;
using Clinic.Application.DTO.Edit.Specialty;
using Clinic.Application.DTO.View.City;
using Clinic.Application.DTO.View.Contract;
using Clinic.Application.DTO.View.Country;
using Clinic.Application.DTO.View.Disease;
using Clinic.Application.DTO.View.Drug;
using Clinic.Application.DTO.View.DrugPanel;
using Clinic.Application.DTO.View.Patient;
using Clinic.Application.DTO.View.Service;
using Clinic.Application.DTO.View.Specialty;
using Clinic.Application.DTO.View.Test;
using Clinic.Application.DTO.View.TestPanel;
using Clinic.Application.DTO.View.Visit;
using Clinic.Application.DTO.View.VisitTime;
using Framework.Common;
using FrameworkPresentation.Shared;

namespace Clinic.Presentation.Interface;

/// <summary>
/// Every manager here follows the same shape. The list call answers with a ServiceResult around a
/// list of view rows, and Get returns the edit DTO itself rather than a ServiceResult.
/// CreateOrUpdate answers with an IdResult and Delete with a BoolResult, each wrapped in a
/// ServiceResult, so callers unwrap list, save and delete results but not Get.
/// </summary>
public interface ICityManager
{
    /// <summary>
    /// The list call takes a search term, page number and size, an orderBy string, the isAssending
    /// flag and itemToFind. This parameter set repeats in every manager except IVisitManager and
    /// IVisitTimeManager, which swap the search term for filters.
    /// </summary>
    Task<ServiceResult<List<GetAllCityViewDTO>>> GetAllCity(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<CityDTO> Get(long id, CancellationToken cancellationToken);
    /// <summary>
    /// One call serves both insert and update, with the FormState passed beside the DTO.
    /// </summary>
    Task<ServiceResult<IdResult>> CreateOrUpdate(CityDTO City, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface IContractManager
{
    /// <summary>
    /// Its rows are GetAllContractViewDTO, which holds Franchise, ProfessionalK and TechnicalK but
    /// no service rows.
    /// </summary>
    Task<ServiceResult<List<GetAllContractViewDTO>>> GetAllContracts(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    /// <summary>
    /// Get and CreateOrUpdate carry the whole ContractDTO, its ContractServices list included,
    /// unlike the list rows.
    /// </summary>
    Task<ContractDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(ContractDTO Contract, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface ICountryManager
{
    Task<ServiceResult<List<GetAllCountryViewDTO>>> GetAllCountry(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    /// <summary>
    /// CountryDTO comes from the Edit.BloodType namespace, as do most edit DTOs used here; only
    /// City, Patient and Specialty have namespaces of their own.
    /// </summary>
    Task<CountryDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(CountryDTO Country, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface IDiseaseManager
{
    Task<ServiceResult<List<GetAllDiseaseViewDTO>>> GetAllDisease(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<DiseaseDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(DiseaseDTO Disease, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface IDrugManager
{
    Task<ServiceResult<List<GetAllDrugViewDTO>>> GetAllDrug(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<DrugDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(DrugDTO Drug, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface IDrugPanelManager
{
    /// <summary>
    /// The list rows hold Code and Description only, with no drug or disease links.
    /// </summary>
    Task<ServiceResult<List<GetAllDrugPanelViewDTO>>> GetAllDrugPanel(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<DrugPanelDTO> Get(long id, CancellationToken cancellationToken);
    /// <summary>
    /// Beside the DTO come four id lists: diseases then drugs to add, followed by diseases then
    /// drugs to remove. This is the reverse of the Drugs-then-Diseases order in DrugPanelDTO, so
    /// positional arguments need care.
    /// </summary>
    Task<ServiceResult<IdResult>> CreateOrUpdate(DrugPanelDTO DrugPanel, List<long> NewDiseaseIds, List<long> NewDrugIds, List<long> DeletedDiseaseIds, List<long> DeletedDrugIds, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface IPatientManager
{
    Task<ServiceResult<List<GetAllPatientViewDTO>>> GetAllPatient(string SearchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    /// <summary>
    /// Takes the same paging arguments as GetAllPatient. Only this call marks SearchTerm nullable,
    /// and its rows are SearchPatientViewDTO, which add Mobile1, Tel1 and NationalCode.
    /// </summary>
    Task<ServiceResult<List<SearchPatientViewDTO>>> SearchPatient(string? SearchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<PatientDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(PatientDTO Patient, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface IServiceManager
{
    Task<ServiceResult<List<GetAllServiceViewDTO>>> GetAllServices(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<ServiceDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(ServiceDTO Service, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface ISpecialtyManager
{
    Task<ServiceResult<List<GetAllSpecialtyViewDTO>>> GetAllSpecialties(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<SpecialtyDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(SpecialtyDTO specialty, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface ITestManager
{
    Task<ServiceResult<List<GetAllTestViewDTO>>> GetAllTest(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<TestDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(TestDTO Test, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface ITestPanelManager
{
    Task<ServiceResult<List<GetAllTestPanelViewDTO>>> GetAllTestPanel(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<TestPanelDTO> Get(long id, CancellationToken cancellationToken);
    /// <summary>
    /// Takes the same four id lists as IDrugPanelManager, diseases first, with tests in place of
    /// drugs.
    /// </summary>
    Task<ServiceResult<IdResult>> CreateOrUpdate(TestPanelDTO TestPanel, List<long> NewDiseaseIds, List<long> NewTestIds, List<long> DeletedDiseaseIds, List<long> DeletedTestIds, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface IVisitManager
{
    /// <summary>
    /// Filters by a nullable visitTimeId instead of a search term, and its rows are
    /// GetAllVisitViewDTO.
    /// </summary>
    Task<ServiceResult<List<GetAllVisitViewDTO>>> GetAllVisit(long? visitTimeId, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<VisitDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(VisitDTO Visit, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}

public interface IVisitTimeManager
{
    /// <summary>
    /// Nullable year, month and day take the place of a search term, so any of them can be left
    /// unset.
    /// </summary>
    Task<ServiceResult<List<GetAllVisitTimeViewDTO>>> GetAllVisitTime(int? year, int? month, int? day, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    /// <summary>
    /// Takes the same filters as GetAllVisitTime, but each row also carries the slot's visits as
    /// VisitViewDTO entries.
    /// </summary>
    Task<ServiceResult<List<GetAllVisitTimeVisitViewDTO>>> GetAllVisitTimeVisit(int? year, int? month, int? day, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken);
    Task<VisitTimeDTO> Get(long id, CancellationToken cancellationToken);
    Task<ServiceResult<IdResult>> CreateOrUpdate(VisitTimeDTO VisitTime, FormState formState, CancellationToken cancellationToken);
    Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken);
}
