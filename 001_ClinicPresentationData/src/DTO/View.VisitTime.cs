// View DTOs of Clinic.Application.DTO.View.VisitTime.
using Clinic.Application.DTO.View.Visit;

namespace Clinic.Application.DTO.View.VisitTime;

/// <summary>
/// A row of IVisitTimeManager.GetAllVisitTime, with the same fields as VisitTimeDTO; Date and the
/// separate Year, Month and Day are independent properties.
/// </summary>
public class GetAllVisitTimeViewDTO
{
    public long Id { get; set; }
    public DateTime? Date { get; set; }
    public int Day { get; set; }
    public int Month { get; set; }
    public int Year { get; set; }
    public TimeSpan? TimeStart { get; set; }
    public TimeSpan? TimeEnd { get; set; }
}

/// <summary>
/// A row of IVisitTimeManager.GetAllVisitTimeVisit: a visit-time slot with its visits nested
/// inside.
/// </summary>
public class GetAllVisitTimeVisitViewDTO
{
    public long Id { get; set; }
    public DateTime? Date { get; set; }
    public int Day { get; set; }
    public int Month { get; set; }
    public int Year { get; set; }
    public TimeSpan? TimeStart { get; set; }
    public TimeSpan? TimeEnd { get; set; }
    /// <summary>
    /// Starts as an empty list, so a slot built with no visits still has a non-null Visits.
    /// </summary>
    public List<VisitViewDTO> Visits { get; set; } = new();
}
