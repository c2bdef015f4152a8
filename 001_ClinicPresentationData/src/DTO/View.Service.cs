// View DTO of Clinic.Application.DTO.View.Service.
namespace Clinic.Application.DTO.View.Service;

/// <summary>
/// A row of IServiceManager.GetAllServices; of ServiceDTO's codes, it keeps Code, NationalCode and
/// InternationalCode1.
/// </summary>
public class GetAllServiceViewDTO
{
    public long Id { get; set; }
    public string Code { get; set; }
    public string Title { get; set; }
    public string NationalCode { get; set; }
    public string InternationalCode1 { get; set; }
}
