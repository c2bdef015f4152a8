// View DTO of Clinic.Application.DTO.View.Specialty.
namespace Clinic.Application.DTO.View.Specialty;

/// <summary>
/// A row of ISpecialtyManager.GetAllSpecialties, with the same fields as SpecialtyDTO.
/// </summary>
public class GetAllSpecialtyViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
}
