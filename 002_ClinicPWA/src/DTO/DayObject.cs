/*
 * Carries one calendar day as a DateTime plus separate day, month and year numbers and a display
 * title.
 */
using DNTPersianUtils.Core;
using System;

namespace Clinic.PWA.DTO
{
    public class DayObject
    {
        public DateTime Date { get; set; }
        public int Day { get; set; }
        public int Year { get; set; }

        public int Month { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Stores each argument as given, and nothing checks that day, month and year agree with
        /// date.
        /// </summary>
        public DayObject(int day, string title,int year,int month, DateTime date)
        {
            this.Day = day;
            this.Title = title;
            Year = year;
            Month = month;
            Date = date;
        }

        public DayObject()
        {

        }
    }
}
