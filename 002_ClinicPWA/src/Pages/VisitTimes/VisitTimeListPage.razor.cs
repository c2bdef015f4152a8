/*
 * Lists the visit times of one Persian (Solar Hijri) year and month, both as a paged grid and as
 * day cards built for each day of that month. Changing the selected year or month rebuilds the day
 * cards through BindDays, which reloads the month's items when the cached list is empty or belongs
 * to another month. GetData serves the grid and fills that same cache when a page holds every
 * item. Closing the detail popup or changing the application or domain forces a fresh load of the
 * month.
 */
using Clinic.Application.DTO.View.VisitTime;
using Clinic.PWA.DTO;
using Clinic.Presentation.Data;
using DNTPersianUtils.Core;
using FrameworkPresentation.Shared;
using FrameworkPresentation.Shared.Global;
using Framework.Common;
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Components;
using System.Resources;

namespace Clinic.PWA.Pages.VisitTimes
{
    public partial class VisitTimeListPage : BaseListComponent<GetAllVisitTimeViewDTO>
    {
        /// <summary>
        /// Detail records open in a popup, since DetialIsPopup returns true.
        /// </summary>
        public override Type DetailComponentType { get; } = typeof(VisitTimeDetailPage);
        /// <summary>
        /// Cache of the selected month's visit times that feeds the day cards. GetData or
        /// GetDayItems replace it.
        /// </summary>
        private List<GetAllVisitTimeViewDTO> allData = new List<GetAllVisitTimeViewDTO>();

        public IEnumerable<YearObject> Years { get; set; } = new List<YearObject>();
        public IEnumerable<MonthObject> Months { get; set; } = new List<MonthObject>();
        public IEnumerable<DayObject> Days { get; set; } = new List<DayObject>();

        private int selectedYear;
        private int selectedMonth;
        /// <summary>
        /// Setting either the year or the month rebuilds the day list right away.
        /// </summary>
        public int SelectedYear
        {
            get { return selectedYear; }
            set
            {
                selectedYear = value;
                BindDays();
            }
        }
        public int SelectedMonth
        {
            get { return selectedMonth; }
            set
            {
                selectedMonth = value;
                BindDays();
            }
        }

        public override bool DetialIsPopup => true;

        public override void SetPopupSize()
        {
            // Sets the large popup width before the base method applies the popup sizes.
            PopupLargeWidth = "50%";

            base.SetPopupSize();
        }

        public override string GetPageTitle()
        {
            return "تقویم کاری";
        }
        public override async Task<ServiceResult<List<GetAllVisitTimeViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {
            // Sorts by Date when no sort column is given. The result also feeds the day cards when
            // the page holds the whole month; a part of it would hide the other slots.
            var result = await new VisitTimeManager().GetAllVisitTime(SelectedYear, SelectedMonth, null, CurrentPage, pageSize, string.IsNullOrEmpty(sortBy) ? "Date" : sortBy, isAssendinng, IdToFind, default);
            // With 45 slots and a page size of 20, Count is 20 and ItemsCount is 45, so the cache
            // is left as it was.
            if (result.Result.Count == result.ItemsCount)
                allData = result.Result;

            return result;
        }
        public override void RegisterCommands()
        {
            RegisterCommand(NewCommand, "{E94C16CE-7BD2-470E-ABB0-D9CE41E713E4}");
            RegisterCommand(EditCommand, "{746C6D22-124E-4C79-8696-41D21D8085A9}");

            base.RegisterCommands();
        }

        protected override Task OnInitializedAsync()
        {

            // Offers the current Persian year and the next one, each taken from the first part of
            // the short Persian date string.
            Years = new List<YearObject>() { new YearObject(int.Parse(PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now, true).Split("/")[0]), PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now, true).Split("/")[0].ToString()), new YearObject(int.Parse(PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now.AddYears(1), true).Split("/")[0]), PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now.AddYears(1), true).Split("/")[0].ToString()) };
            var months = new List<MonthObject>();
            var monthIndex = 1;
            foreach (var month in PersianCulture.PersianMonthNames)
            {
                // Keeps only the first 12 entries, which are numbered 1 to 12 as months.
                if (monthIndex == 13)
                    break;

                months.Add(new MonthObject(monthIndex++, month.Value));
            }
            Months = months;
            // Starts on today's Persian year and month. The month is the second part of the date
            // string.
            SelectedYear = int.Parse(PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now, true).Split("/")[0]);
            SelectedMonth = int.Parse(PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now, true).Split("/")[1]);

            BindDays();

            return base.OnInitializedAsync();
        }

        public override void OnApplicationOrDomainChanged()
        {
            BindDays(true);
        }

        /// <summary>
        /// First makes sure the cache holds the selected month, then builds the day entries from
        /// it.
        /// </summary>
        private async void BindDays(bool forceLoadDays = false)
        {
            await Task.Run(() => GetDayItems(forceLoadDays));

            var daysList = new List<DayObject>();
            // Tries days 1 to 31 in order. The loop ends at the first day that the conversion
            // throws on or that gets no weekday name. For a 30-day month the ninth string ends in
            // "/31", so 30 days are added.
            for (int i = 0; i < 31; i++)
            {
                var day = selectedYear.ToString() + "/" + selectedMonth.ToString() + "/" + (i + 1).ToString();
                try
                {
                    var gregorianDate = PersianDateTimeUtils.ToGregorianDateTime(day);
                    var dayname = PersianCulture.GetPersianWeekDayName(gregorianDate, true);
                    if (String.IsNullOrEmpty(dayname))
                        break;
                    // Months.First needs a selected month from 1 to 12, or it throws.
                    daysList.Add(new DayObject(i + 1, dayname + " " + day.Split('/')[2] + " " + Months.First(c => c.Month == selectedMonth).Title, selectedYear, selectedMonth, gregorianDate.Value));
                }
                catch
                {
                    break;
                }
            }
            Days = daysList;
            // The list is built after an await, so the page has to be told to re-render.
            StateHasChanged();
        }

        private async Task GetDayItems(bool forceLoadDays = false)
        {
            // Reloads when forced, when empty, or when any cached item has another month or year.
            // For example, a cache for month 5 is reloaded after month 6 is picked.
            if (forceLoadDays || allData == null || allData.Count == 0 || allData.Any(c => c.Month != SelectedMonth || c.Year != selectedYear))
            {
                // A page size of 1000000 brings the whole month back in one page, sorted by Date
                // in ascending order.
                var result = await new VisitTimeManager().GetAllVisitTime(SelectedYear, SelectedMonth, null, 1, 1000000, "Date", true, IdToFind, default);
                allData = result.Result;
            }
        }

        public override void OnFormStateChanging(FormStateChangingEventArgs e)
        {
            // A change back to None means the detail form has closed, so the month is reloaded to
            // show any edits.
            if (e.OldFormState != FormState.None && e.NewFormState == FormState.None)
            {
                BindDays(true);
            }
        }

        public void ShowAccessDeniedMessage()
        {
            // Shows the default access-denied text through the overload below.
            ShowAccessDeniedMessage("متاسفانه شما دسترسی کافی برای اجرای این عملیات را ندارید " + Environment.NewLine + "در صورت نیاز می توانید دسترسی مربوطه را از مدیرسیستم درخواست کنید");
        }

        public void ShowAccessDeniedMessage(string message)
        {
            AlertManager.ShowAlert("عدم دسترسی", message, AlertType.Error);
        }

        private void dayItemClicked(GetAllVisitTimeViewDTO item)
        {
            // The clicked card becomes the single selected item, then its details open in
            // information mode.
            SelectedItems = new List<GetAllVisitTimeViewDTO>() { item };
            ShowDetails(FormState.Informantion);
        }
    }
}
