// Edit DTOs of Clinic.Application.DTO.Edit.BloodType.
using Clinic.Application.DTO.View.Disease;
using Clinic.Application.DTO.View.Drug;
using Clinic.Application.DTO.View.Test;

namespace Clinic.Application.DTO.Edit.BloodType;

/// <summary>
/// Edit form of a contract: IContractManager.Get returns it and IContractManager.CreateOrUpdate
/// takes it back, ContractServices included.
/// </summary>
public class ContractDTO
{
    public long Id { get; set; }
    public string Code { get; set; }
    public string Title { get; set; }
    public decimal Franchise { get; set; }
    public decimal TechnicalK { get; set; }
    public decimal ProfessionalK { get; set; }
    /// <summary>
    /// Starts as an empty list, so a newly built contract has a non-null ContractServices until
    /// something assigns null.
    /// </summary>
    public List<ContractServiceDTO> ContractServices { get; set; } = new();
}

/// <summary>
/// One row of ContractDTO.ContractServices; ServiceId is stored apart from the row's own Id, so the
/// two must not be confused when rows are matched.
/// </summary>
public class ContractServiceDTO
{
    public long Id { get; set; }
    public long ServiceId { get; set; }
    public string Code { get; set; }
    public decimal ApprovedPrice { get; set; }
    public decimal PatientPercentage { get; set; }
    public decimal ContractPercentage { get; set; }
    public decimal Price { get; set; }
}

public class CountryDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
}

public class DiseaseDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
}

public class DrugDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
    public string Code { get; set; }
    public string NationalCode { get; set; }
    public string LoincCode { get; set; }
}

public class DrugPanelDTO
{
    public long Id { get; set; }
    public string Code { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Drugs and Diseases hold only the Id and Title of each linked row.
    /// IDrugPanelManager.CreateOrUpdate takes the added and removed ids as separate lists beside
    /// this DTO.
    /// </summary>
    public List<DrugViewDTO> Drugs { get; set; } = new();
    public List<DiseaseViewDTO> Diseases { get; set; } = new();
}

public class ServiceDTO
{
    public long Id { get; set; }
    public string Code { get; set; }
    public string Title { get; set; }
    public string FullName { get; set; }
    public string NationalCode { get; set; }
    public string InternationalCode1 { get; set; }
    public string InternationalCode2 { get; set; }
    public decimal TechnicalKfactor { get; set; }
    public decimal ProfessionalKfactor { get; set; }
    public int EstimatedTime { get; set; }
}

public class TestDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
    public string Code { get; set; }
    public string NationalCode { get; set; }
    public string LoincCode { get; set; }
    public string CpnCode { get; set; }
}

public class TestPanelDTO
{
    public long Id { get; set; }
    public string Code { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// As in DrugPanelDTO, the linked rows carry only Id and Title.
    /// ITestPanelManager.CreateOrUpdate takes the added and removed ids as their own lists.
    /// </summary>
    public List<TestViewDTO> Tests { get; set; } = new();
    public List<DiseaseViewDTO> Diseases { get; set; } = new();
}

public class VisitDTO
{
    public long Id { get; set; }
    /// <summary>
    /// PatientId is nullable, so a visit can lack a patient id while still holding a name and phone
    /// numbers of its own.
    /// </summary>
    public long? PatientId { get; set; }
    public long VisitTimeId { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Mobile1 { get; set; }
    public string Tel1 { get; set; }
    public bool Gender { get; set; }
    public string Description { get; set; }
}

public class VisitTimeDTO
{
    public long Id { get; set; }
    /// <summary>
    /// Date is nullable, and Day, Month and Year are separate ints; nothing in this class keeps
    /// them in step with Date.
    /// </summary>
    public DateTime? Date { get; set; }
    public int Day { get; set; }
    public int Month { get; set; }
    public int Year { get; set; }
    /// <summary>
    /// TimeStart and TimeEnd are both nullable, and no rule here orders one before the other.
    /// </summary>
    public TimeSpan? TimeStart { get; set; }
    public TimeSpan? TimeEnd { get; set; }
}
