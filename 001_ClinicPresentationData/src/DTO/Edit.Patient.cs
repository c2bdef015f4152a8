// Edit DTO of Clinic.Application.DTO.Edit.Patient.
namespace Clinic.Application.DTO.Edit.Patient;

public class PatientDTO
{
    public long Id { get; set; }
    /// <summary>
    /// AutomaticFileNumber is an int, while ManualFileNumber beside it is free text held as a
    /// string.
    /// </summary>
    public int AutomaticFileNumber { get; set; }
    public string ManualFileNumber { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public bool Gender { get; set; }
    /// <summary>
    /// BirthDate is nullable, so a patient can be stored without one.
    /// </summary>
    public DateTime? BirthDate { get; set; }
    public string FatherName { get; set; }
    public string NationalCode { get; set; }
    public string PassportNumber { get; set; }
    /// <summary>
    /// BloodType is a plain string, and this class puts no limit on its values.
    /// </summary>
    public string BloodType { get; set; }
    public string Mobile1 { get; set; }
    public string Mobile2 { get; set; }
    public string Tel1 { get; set; }
    public string Tel2 { get; set; }
}
