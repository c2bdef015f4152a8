// View DTO of Clinic.Application.DTO.View.City.
namespace Clinic.Application.DTO.View.City;

public class GetAllCityViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
    /// <summary>
    /// Carries the country as text, where CityDTO holds only CountryId.
    /// </summary>
    public string CountryTitle { get; set; }
}
