/*
 * Pairs a boolean value with a display title for a gender choice.
 */
namespace Clinic.PWA.Pages.Patients
{
    public class Gender
    {
        public bool value { get; set; }

        public string Title { get; set; }
    }
}
