// Edit DTO of Clinic.Application.DTO.Edit.City.
namespace Clinic.Application.DTO.Edit.City;

/// <summary>
/// A city holds its country only as CountryId.
/// </summary>
public class CityDTO
{
    public long Id { get; set; }
    public long CountryId { get; set; }
    public string Title { get; set; }
}
