// View DTOs of Clinic.Application.DTO.View.Visit.
namespace Clinic.Application.DTO.View.Visit;

public class GetAllVisitViewDTO
{
}

/// <summary>
/// A short visit form nested in GetAllVisitTimeVisitViewDTO.Visits: the id, the name and Mobile1.
/// </summary>
public class VisitViewDTO
{
    public long Id { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Mobile1 { get; set; }
}
