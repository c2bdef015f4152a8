/*
 * Shows the visits of one Persian calendar month as a list of day entries. The user can pick a
 * year and a month, open a day to add a visit, or choose one of a day's visits to edit. Setting
 * SelectedYear or SelectedMonth rebuilds the day list through BindDays. BindDays first reloads
 * allData from VisitTimeManager when the data is forced, empty, or holds rows from another month.
 * Details open as a popup, and when the popup returns to View state the days reload and the visit
 * picker hides. Media-query callbacks pick a window size, and WindowWidth is derived from that
 * size.
 */
using Framework.Common;
using Framework.Presentation.PWAComponents.Components;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Telerik.SvgIcons;
using Clinic.PWA.Pages.VisitTimes;
using Clinic.Application.DTO.View.VisitTime;
using Clinic.Presentation.Data;
using DNTPersianUtils.Core;
using Clinic.PWA.DTO;
using Microsoft.AspNetCore.Components;
using Clinic.Application.DTO.View.Visit;
using Telerik.Blazor.Components;
using FrameworkPresentation.Shared;

namespace Clinic.PWA.Pages.Visits
{

    public partial class VisitListPage : BaseListComponent<GetAllVisitTimeVisitViewDTO>
    {

        #region Parameters
       
        /// <summary>
        /// Size class chosen by the media-query callbacks below. Only Large maps to
        /// WindowLargeWidth; Small and Medium both map to WindowSmalWidth.
        /// </summary>
        public enum DefaultWindowsSizes
        {
            Small,
            Medium,
            Large
        }
        [Parameter]
        public string WindowLargeWidth { get; set; } = "60%";
        [Parameter]
        public string WindowSmalWidth { get; set; } = "100%";
        /// <summary>
        /// Backing field for the WindowWidth parameter. It starts at the same value as
        /// WindowLargeWidth's default.
        /// </summary>
        public string windowWidth = "60%";
        public DefaultWindowsSizes WindowSize { get; set; }
        #endregion
        
        public override Type DetailComponentType => typeof(VisitDetailPage);
        public IEnumerable<YearObject> Years { get; set; } = new List<YearObject>();
        public IEnumerable<MonthObject> Months { get; set; } = new List<MonthObject>();
        public IEnumerable<DayObject> Days { get; set; } = new List<DayObject>();
        /// <summary>
        /// Rows for the selected year and month. GetData and GetDayItems both fill this list, and
        /// GetDayItems compares its Year and Month values with the selection to decide whether to
        /// reload.
        /// </summary>
        private List<GetAllVisitTimeVisitViewDTO> allData = new List<GetAllVisitTimeVisitViewDTO>();

        private int selectedYear;
        private int selectedMonth;
       
        /// <summary>
        /// Each assignment to either property immediately runs BindDays, so the day list follows
        /// the selection without a separate call.
        /// </summary>
        public int SelectedYear { get { return selectedYear; } set { selectedYear = value; BindDays(); } }
        public int SelectedMonth { get { return selectedMonth; } set { selectedMonth = value; BindDays(); } }
        
        public override bool DetialIsPopup => true;
        private bool selectVisitVisible = false;

        /// <summary>
        /// The width is set before the base call, so the base logic sees 50% instead of any
        /// default.
        /// </summary>
        public override void SetPopupSize()
        {
            PopupLargeWidth = "50%";
            base.SetPopupSize();
        }
        public override string GetPageTitle()
        {
            return "نوبت دهی";
        }
        public async override Task<ServiceResult<List<GetAllVisitTimeVisitViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {
          // Uses the current year and month selection. When no sort column is given, results are
          // sorted by Date. The page result is also kept in allData so BindDays can reuse it.
          ServiceResult<List<GetAllVisitTimeVisitViewDTO>> result= await new VisitTimeManager().GetAllVisitTimeVisit(SelectedYear,SelectedMonth,null, CurrentPage, pageSize, string.IsNullOrEmpty(sortBy)?"Date": sortBy, isAssendinng, IdToFind);
            allData = result.Result;
            return result;
        }
        /// <summary>
        /// The getter always returns false, so list commands stay off whatever value is assigned.
        /// </summary>
        public override bool EnableListCommands
        {
            get
            {
                return false;
            }
            set
            {
                base.EnableListCommands = value;
            }
        }
        public override void AddCommands()
        {
            
        }
        #region events

        protected override Task OnInitializedAsync()
        {

            // The year is the first "/"-separated part of today's short Persian date, so
            // "1403/05/12" gives 1403. The list holds the current Persian year and the year of the
            // date one year ahead.
            var years = new List<YearObject>() { new YearObject(int.Parse(DNTPersianUtils.Core.PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now).Split("/")[0]), DNTPersianUtils.Core.PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now).Split("/")[0].ToString()) };
            years.Add(new YearObject(int.Parse(DNTPersianUtils.Core.PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now.AddYears(1)).Split("/")[0]), DNTPersianUtils.Core.PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now.AddYears(1)).Split("/")[0].ToString()));
            Years = years;
            var months = new List<MonthObject>();
            // Month numbers start at 1 in the enumeration order of PersianMonthNames. The counter
            // check stops adding after twelve entries.
            int countMonth = 1;
            foreach (var month in PersianCulture.PersianMonthNames)
            {
                if (countMonth != 13)
                {
                    months.Add(new MonthObject(countMonth++, month.Value));
                }
            }
            Months = months;
            // Same split as for the years: part 1 of "1403/05/12" parses to 5. Each assignment
            // runs BindDays through the setter before the explicit call below.
            SelectedYear = int.Parse(DNTPersianUtils.Core.PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now).Split("/")[0]);
            SelectedMonth = int.Parse(DNTPersianUtils.Core.PersianDateTimeUtils.ToShortPersianDateString(DateTime.Now).Split("/")[1]);
            BindDays();

            return base.OnInitializedAsync();
        }
        public override void OnApplicationOrDomainChanged()
        {
            BindDays(true);
        }
        /// <summary>
        /// Marked async void, so callers such as the property setters do not wait for it. The day
        /// list and the re-render finish after the setter returns.
        /// </summary>
        private async void BindDays(bool forceLoadDays = false)
        {

            // Task.Run unwraps the Task returned by GetDayItems, so any reload of allData finishes
            // before the days are built.
            await Task.Run(() => { return GetDayItems(forceLoadDays); });

            var days = new List<DayObject>();
            // Tries day numbers 1 to 31 and stops at the first one that does not convert to a
            // valid Gregorian date or has no weekday name. For example, day 31 in a 30-day month
            // ends the loop with 30 entries.
            for (var i = 0; i < 31; i++)
            {
                var date = selectedYear.ToString() + "/" + selectedMonth.ToString() + "/" + (i + 1).ToString();
                try
                {
                    var dt = PersianDateTimeUtils.ToGregorianDateTime(date);
                    var dayName = DNTPersianUtils.Core.PersianCulture.GetPersianWeekDayName(dt);
                    if (string.IsNullOrEmpty(dayName))
                        break;
                    // The label is the weekday name, the day number and the month title, which
                    // come from Months. The converted Gregorian date is stored for the cell.
                    days.Add(new DayObject(i + 1, dayName + " " + date.Split('/')[2] + " " + Months.First(c => c.Month == selectedMonth).Title, selectedYear, selectedMonth, dt.Value));
                }
                catch { break; }
            }
            Days = days;
            // Needed because this method runs outside the component's normal render cycle after an
            // await.
            StateHasChanged();

        }
        private async Task GetDayItems(bool forceLoadDays = false)
        {
            // Reloads when forced, when there is no data, or when any row belongs to a different
            // month or year than the selection, as after switching months.
            if (forceLoadDays || allData == null || allData.Count == 0 || allData.Any(c => c.Month != SelectedMonth || c.Year != selectedYear))
            {
                // Requests page 1 with a very large page size, so all of the month's rows arrive
                // in a single call.
                var data = await new VisitTimeManager().GetAllVisitTimeVisit( SelectedYear, SelectedMonth, null, 1, 1000000, "Date", true, IdToFind);
                allData = data.Result;
            }
        }
        /// <summary>
        /// Only a move from Add or Edit (any non-View state) back to View triggers the forced
        /// reload. This makes changes saved in the popup appear in the day list.
        /// </summary>
        public override void OnFormStateChanging(FormStateChangingEventArgs e)
        {
            if (e.OldFormState != FormState.View && e.NewFormState == FormState.View)
            {
                BindDays(true);
                selectVisitVisible = false;
            }
        }

        #endregion
        public void ShowAccessDeniedMessage()
        {
            // Builds the default two-line text with Environment.NewLine and shows it through the
            // overload below as a warning alert.
            ShowAccessDeniedMessage("متاسفانه شما دسترسی کافی برای اجرای این عملیات را ندارید " + Environment.NewLine + "در صورت نیاز می توانید دسترسی مربوطه را از مدیرسیستم درخواست کنید");
        }
        public void ShowAccessDeniedMessage(string message)
        {
            FrameworkPresentation.Shared.Global.AlertManager.ShowAlert("عدم دسترسی", message, FrameworkPresentation.Shared.Global.AlertType.Warning);
        }

        public void SmallMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                WindowSize = DefaultWindowsSizes.Small;

                UpdateFormLayout();
            }
        }

        /// <summary>
        /// Large gives WindowLargeWidth, and every other size gives WindowSmalWidth.
        /// </summary>
        public void UpdateFormLayout()
        {
            WindowWidth = WindowSize == DefaultWindowsSizes.Large ? WindowLargeWidth : WindowSmalWidth;
        }

        /// <summary>
        /// Each media callback acts only when its query matches, so a callback reporting false
        /// leaves the current size unchanged.
        /// </summary>
        public void MediumMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                WindowSize = DefaultWindowsSizes.Medium;
                UpdateFormLayout();
            }
        }
        public void LargeMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                WindowSize = DefaultWindowsSizes.Large;
                UpdateFormLayout();
            }
        }
        public void VeryLargeMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                WindowSize = DefaultWindowsSizes.Large;

                UpdateFormLayout();
            }
        }
        [Parameter]
        public string WindowWidth { get { return this.windowWidth; } set { windowWidth = value; } }

        #region Select Visits
        /// <summary>
        /// Visits of the day chosen in dayVisitsClicked, shown in the visit picker grid.
        /// </summary>
        List<VisitViewDTO> Visits = new List<VisitViewDTO>();
        public TelerikGrid<VisitViewDTO>? VisitsGridRef { get; set; }
        private IEnumerable<VisitViewDTO> _SelectedVisits = new List<VisitViewDTO>();
        public IEnumerable<VisitViewDTO>? SelectedVisits { get { return _SelectedVisits; } set { _SelectedVisits = value; } }
       
        
        /// <summary>
        /// Makes the clicked day the only selected item and opens the detail popup in Add mode for
        /// that day.
        /// </summary>
        private void dayItemClicked(GetAllVisitTimeVisitViewDTO item)
        {

            SelectedItems = new List<GetAllVisitTimeVisitViewDTO>() { item };
            ShowDetails(FormState.Add);
        }
        /// <summary>
        /// The selection holds the day kept by dayVisitsClicked, not the visit itself. The visit's
        /// Id is passed separately, so the popup edits that visit within its day.
        /// </summary>
        private void dayVisitItemClicked(VisitViewDTO visit)
        {
            SelectedItems = new List<GetAllVisitTimeVisitViewDTO>() { parentVisitTimeVisitViewDTO };
            ShowDetails(FormState.Edit, visit.Id);
        }

        GetAllVisitTimeVisitViewDTO parentVisitTimeVisitViewDTO=new GetAllVisitTimeVisitViewDTO();
        
        /// <summary>
        /// Remembers the day so that dayVisitItemClicked can later set it as the selection. Then it
        /// shows the picker with that day's visits.
        /// </summary>
        private void dayVisitsClicked(GetAllVisitTimeVisitViewDTO item)
        {
            parentVisitTimeVisitViewDTO = item;
            Visits = item.Visits;
            selectVisitVisible = true;
        }
        #endregion


    }
}
