// View DTOs of Clinic.Application.DTO.View.Patient.
namespace Clinic.Application.DTO.View.Patient;

/// <summary>
/// A row of IPatientManager.GetAllPatient, holding only the id, the automatic file number and the
/// name.
/// </summary>
public class GetAllPatientViewDTO
{
    public long Id { get; set; }
    public int AutomaticFileNumber { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
}

/// <summary>
/// A row of IPatientManager.SearchPatient; besides the GetAllPatient fields, it carries Mobile1,
/// Tel1 and NationalCode.
/// </summary>
public class SearchPatientViewDTO
{
    public long Id { get; set; }
    public int AutomaticFileNumber { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Mobile1 { get; set; }
    public string Tel1 { get; set; }
    public string NationalCode { get; set; }
}
