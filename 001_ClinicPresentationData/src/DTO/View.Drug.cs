// View DTOs of Clinic.Application.DTO.View.Drug.
namespace Clinic.Application.DTO.View.Drug;

/// <summary>
/// A row of IDrugManager.GetAllDrug; unlike DrugDTO, it leaves out LoincCode.
/// </summary>
public class GetAllDrugViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
    public string Code { get; set; }
    public string NationalCode { get; set; }
}

/// <summary>
/// Id and Title only, the form held in DrugPanelDTO.Drugs.
/// </summary>
public class DrugViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
}
