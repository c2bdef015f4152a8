// View DTOs of Clinic.Application.DTO.View.Disease.
namespace Clinic.Application.DTO.View.Disease;

/// <summary>
/// The row type of IDiseaseManager.GetAllDisease.
/// </summary>
public class GetAllDiseaseViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
}

/// <summary>
/// The short form that DrugPanelDTO and TestPanelDTO use for linked diseases.
/// </summary>
public class DiseaseViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
}
