// Stand-in for the in-house framework: Persian calendar date formatting.
using System.Globalization;

namespace Framework.Common.CultureHelper;

public static class PersianDateExtensions
{
    static readonly PersianCalendar calendar = new();

    public static string ToPersianDate(this DateTime date)
        => $"{calendar.GetYear(date):0000}/{calendar.GetMonth(date):00}/{calendar.GetDayOfMonth(date):00}";
}
