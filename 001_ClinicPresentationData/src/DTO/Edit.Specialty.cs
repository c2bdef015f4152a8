// Edit DTO of Clinic.Application.DTO.Edit.Specialty.
namespace Clinic.Application.DTO.Edit.Specialty;

/// <summary>
/// ISpecialtyManager.Get returns this type and ISpecialtyManager.CreateOrUpdate takes it.
/// </summary>
public class SpecialtyDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
}
