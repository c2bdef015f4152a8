// View DTO of Clinic.Application.DTO.View.DrugPanel.
namespace Clinic.Application.DTO.View.DrugPanel;

/// <summary>
/// A row of IDrugPanelManager.GetAllDrugPanel, without the linked drug and disease lists.
/// </summary>
public class GetAllDrugPanelViewDTO
{
    public long Id { get; set; }
    public string Code { get; set; }
    public string Description { get; set; }
}
