// View DTO of Clinic.Application.DTO.View.TestPanel.
namespace Clinic.Application.DTO.View.TestPanel;

/// <summary>
/// A row of ITestPanelManager.GetAllTestPanel, without the linked test and disease lists.
/// </summary>
public class GetAllTestPanelViewDTO
{
    public long Id { get; set; }
    public string Code { get; set; }
    public string Description { get; set; }
}
