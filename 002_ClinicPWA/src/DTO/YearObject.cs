/*
 * Pairs a year number with a display title, both set by the only constructor.
 */
namespace Clinic.PWA.DTO
{
    public class YearObject
    {
        public string Title { get; set; }
        public int Year { get; set; }
        public YearObject(int year, string title)
        {
            this.Title = title;
            Year = year;
        }
    }
}
