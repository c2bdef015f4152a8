// View DTOs of Clinic.Application.DTO.View.Test.
namespace Clinic.Application.DTO.View.Test;

/// <summary>
/// A row of ITestManager.GetAllTest; it leaves out TestDTO's LoincCode and CpnCode.
/// </summary>
public class GetAllTestViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
    public string Code { get; set; }
    public string NationalCode { get; set; }
}

/// <summary>
/// Id and Title only, the form held in TestPanelDTO.Tests.
/// </summary>
public class TestViewDTO
{
    public long Id { get; set; }
    public string Title { get; set; }
}
