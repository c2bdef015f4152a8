// View DTO of Clinic.Application.DTO.View.Country.
namespace Clinic.Application.DTO.View.Country;

public class GetAllCountryViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
}
