// View DTO of Clinic.Application.DTO.View.Contract.
namespace Clinic.Application.DTO.View.Contract;

/// <summary>
/// A list row of IContractManager.GetAllContracts: ContractDTO's own fields without its
/// ContractServices.
/// </summary>
public class GetAllContractViewDTO
{
    public long Id { get; set; }
    public string Code { get; set; }
    public string Title { get; set; }
    public decimal Franchise { get; set; }
    public decimal ProfessionalK { get; set; }
    public decimal TechnicalK { get; set; }
}
