/*
 * Pairs a month number with a display title, both set by the only constructor.
 */
namespace Clinic.PWA.DTO
{
    public class MonthObject
    {
        public int Month { get; set; }
        public string Title { get; set; }

        public MonthObject(int month, string title)
        {
            this.Title = title;
            this.Month = month;
        }
    }
}
