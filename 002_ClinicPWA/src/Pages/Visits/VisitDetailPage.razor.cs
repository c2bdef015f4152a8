/*
 * Drives a detail form for one visit time slot and the visit booked into it, on a day passed in
 * through CurrentRows. BindBaseData loads that day's slots through GetDayItems and proposes the
 * next time range. GetData loads an existing slot, its visit from ParentRows and the patient's
 * file number. SaveData writes the visit linked to the slot. A patient search fills a list shown
 * in a window, and closing the window copies the chosen patient's contact fields into the visit,
 * while media-query callbacks pick a window size that sets WindowWidth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DNTPersianUtils.Core;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.Edit.Patient;
using Clinic.Application.DTO.View.Patient;
using Clinic.Application.DTO.View.VisitTime;
using Clinic.PWA.DTO;
using Clinic.Presentation.Data;
using FrameworkPresentation.Shared;
using Telerik.Blazor.Components;
using Telerik.SvgIcons;
using Framework.Presentation.PWAComponents.Components.Detail;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Clinic.PWA.Pages.Visits
{
    public partial class VisitDetailPage : BaseEditableDetailComponent<GetAllVisitTimeVisitViewDTO, VisitTimeDTO>
    {
        /// <summary>
        /// Only Large maps to WindowLargeWidth in UpdatePatientWindowLayout; Small and Medium both
        /// give WindowSmalWidth.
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

        private VisitModel visitModel = new();
        public bool CheckBoxOnlySelection { get; set; } = true;
        public string CheckboxId { get; set; } = "checkboxOnlySelection";

        private IEnumerable<SearchPatientViewDTO> SearchPatientSelectedItems { get; set; } = new List<SearchPatientViewDTO>();

        /// <summary>
        /// The visit bound to the form: GetData and CreateEmptyNewEntity replace it,
        /// ClosePatientSearch fills its patient fields, and SaveData sends it. GetData never leaves
        /// it null.
        /// </summary>
        private VisitDTO currentVisit = new();

        /// <summary>
        /// Holds the day's slots sorted by TimeEnd descending, so First() is the slot that ends
        /// latest.
        /// </summary>
        private List<GetAllVisitTimeVisitViewDTO> allData = new();

        private string searchQuery;
        /// <summary>
        /// Shown as text; set to "-" when the visit has no patient or a search finds nothing.
        /// </summary>
        private string automaticFileNumber;

        private List<SearchPatientViewDTO> searchPatients = new();
        
        private DateTime? selectedTimeFrom;
        private DateTime? selectedTimeTo;

        /// <summary>
        /// BindBaseData sets this from CurrentRows[0], and GetDayItems reads its Year, Month and
        /// Day, so it must be set before GetDayItems runs.
        /// </summary>
        private DayObject parentDayObject = new();

        public bool PatientWindowVisible { get; set; }
        public IEnumerable<Gender> GenderDropDownData { get; set; }



        public override string GetPageTitle()
        {
            return "نوبت";
        }

        public async Task SearchPatient()
        {
            // Asks for page 1 with a page size of 90000 to get all matches in one page. A null
            // Result becomes an empty list, so the Count check in DoSearchPatient can rely on a
            // list.
            var result = await new PatientManager().SearchPatient(searchQuery, 1, 90000, "LastName", true, 1);
            if (result.Result == null)
            {
                searchPatients = new List<SearchPatientViewDTO>();
            }
            else
            {
                searchPatients = result.Result;
            }
        }

        public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
        {
            // Only the first row is used and it must be a GetAllVisitTimeVisitViewDTO, because its
            // Id is read right away.
            var entity = rows[0] as GetAllVisitTimeVisitViewDTO;

            var visitManager = new VisitManager();

            var editEntity = await new VisitTimeManager().Get(entity.Id);
            CurrentEntity = editEntity;

            if (ParentRows.Count > 0 && ParentRows[0] != null)
            {
                // ParentRows[0] carries the visit id as a boxed long, and the unboxing cast needs
                // exactly that type.
                var visitId = (long)ParentRows[0];
                currentVisit = await visitManager.Get(visitId);
                if (currentVisit.PatientId != null)
                {
                    var patient = await new PatientManager().Get((long)currentVisit.PatientId);
                    automaticFileNumber = patient.AutomaticFileNumber.ToString();
                }
                else
                {
                    automaticFileNumber = "-";
                }
            }
            else
            {
                currentVisit = null;
             
            }

            // Covers both the missing parent row and a null returned by visitManager.Get, so later
            // code and the form always have a visit object.
            if (currentVisit == null)
            {
                currentVisit = new VisitDTO();
            }

            // Rebuilds the date without its time of day, so adding the TimeSpan fields gives a
            // full moment. A Date holding 10:15 with TimeStart 09:00 yields that day at 09:00, not
            // 19:15.
            var currentDate = new DateTime((CurrentEntity.Date.Value.Year), (CurrentEntity.Date.Value.Month),(CurrentEntity.Date.Value.Day));

            selectedTimeFrom = currentDate + CurrentEntity.TimeStart;
            selectedTimeTo = currentDate + CurrentEntity.TimeEnd;
            
            // Refreshes the form so it takes the new entity, then StateHasChanged re-renders the
            // time pickers.
            MainTelerikForm.Refresh();

            StateHasChanged();
        }

        public override async void CreateEmptyNewEntity(bool setDefaultData = true)
        {
            CurrentEntity = new VisitTimeDTO();
            currentVisit = new VisitDTO();

            // GetDayItems is awaited before allData is read, so the suggestion below uses this
            // day's slots.
            await Task.Run(async () => await GetDayItems());

            if (allData.Count > 0)
            {
                var lastData = allData.First();
                var currentDate = new DateTime((parentDayObject.Year), (parentDayObject.Month),
                    (parentDayObject.Day));

                // Proposes the slot right after the latest one, with the same length. For slots
                // 10:00–10:30 and 10:30–11:00, First is the 11:00 one, so From is 11:00 and To is
                // 11:00 + 30 minutes = 11:30. Because allData is sorted by TimeEnd, the Max equals
                // First().TimeEnd. On an empty day the previous selection stays.
                selectedTimeFrom = currentDate + lastData.TimeEnd;
                selectedTimeTo =  currentDate + allData.Max(c=>c.TimeEnd) + ( lastData.TimeEnd - lastData.TimeStart);

            }


            // Called after the times are set, so the base setup sees the proposed range.
            base.CreateEmptyNewEntity(setDefaultData);
        }

        private async Task GetDayItems()
        {
            var allVisitTimeSvc = new VisitTimeManager();

            var serviceResult = await allVisitTimeSvc.GetAllVisitTimeVisit(parentDayObject.Year, parentDayObject.Month,
                                             parentDayObject.Day, 1, 1000000, "Date", true, 1);

            // The page size of 1000000 fetches the whole day in one page before sorting.
            allData = serviceResult.Result.OrderByDescending(c => c.TimeEnd).ToList();
        }


        public override async Task BindBaseData(CancellationToken cancellationToken)
        {
            GenderDropDownData = new List<Gender>()
            {
                new()
                {
                    value = true,
                    Title = "مرد"
                },
                new()
                {
                    value = false,
                    Title = "زن"
                }
            };

            // CurrentRows[0] must be a DayObject, or the cast throws.
            parentDayObject = (DayObject)CurrentRows[0];

            await Task.Run(GetDayItems);

            if (allData.Count > 0)
            {
                var lastData = allData.First();
                var currentDate = new DateTime( (parentDayObject.Year), (parentDayObject.Month),(parentDayObject.Day));

                selectedTimeFrom = currentDate + lastData.TimeEnd;
                selectedTimeTo = currentDate + allData.Max(c=>c.TimeEnd) + ( lastData.TimeEnd - lastData.TimeStart);
            }

            // Leaves a fresh slot entity with default Id after the time range is proposed.
            CurrentEntity = new VisitTimeDTO();

          
        }

        public override async Task<object> SaveData(CancellationToken cancellationToken)
        {
            var visitManager = new  VisitManager();


            currentVisit.VisitTimeId = CurrentEntity.Id;

            // A visit with Id above zero is updated, and anything else is added as new.
            var saveResult = await visitManager.CreateOrUpdate(currentVisit, currentVisit.Id > 0 ? FormState.Edit : FormState.AddNew, cancellationToken);
            return saveResult;
        }

        public override async Task<object> DeleteData(CancellationToken cancellationToken)
        {
            // The visit named by ParentRows[0] is deleted first, then the base deletion runs.
            var visitId = (long)ParentRows[0];

            await new  VisitManager().Delete(visitId, cancellationToken);
            
            return await base.DeleteData(cancellationToken);
        }

        public override void RegisterCommands()
        {
            // Registers the delete command under a fixed GUID key before the base commands.
            RegisterCommand(DeleteCommand, "{93785B02-6655-41A5-A229-7FA3F916C2A9}");

            base.RegisterCommands();
        }

        public async void DoSearchPatient()
        {
            // The search finishes before its results are checked. The window opens only when at
            // least one patient matched.
            await Task.Run(async () => await SearchPatient());

            if (searchPatients.Count > 0)
            {
                PatientWindowVisible = true;

                StateHasChanged();
            }
            else
            {
                automaticFileNumber = "-";

                StateHasChanged();
            }
        }

        public async void ClosePatientSearch()
        {
            PatientWindowVisible = false;

            // Only the first selected patient is used. Closing with nothing selected leaves the
            // visit unchanged.
            var selectedPatient = SearchPatientSelectedItems.FirstOrDefault();
            if (selectedPatient != null)
            {
                currentVisit.FirstName = selectedPatient.FirstName;
                currentVisit.LastName = selectedPatient.LastName;
                currentVisit.Mobile1 = selectedPatient.Mobile1;
                currentVisit.Tel1 = selectedPatient.Tel1;
                
                currentVisit.PatientId = selectedPatient.Id;
                automaticFileNumber = selectedPatient.AutomaticFileNumber.ToString();
            }
        }

        public DefaultWindowsSizes PatientWindowSize { get; set; }

        public void PatientWindowSmallMediaQueryChange(bool matchesMediaQuery)
        {
            // Each of the three size callbacks acts only when its query matches, so a false
            // notification keeps the last size.
            if (matchesMediaQuery)
            {
                PatientWindowSize = DefaultWindowsSizes.Small;
                UpdatePatientWindowLayout();
            }
        }

        public void UpdatePatientWindowLayout() => WindowWidth = PatientWindowSize == DefaultWindowsSizes.Large ? WindowLargeWidth : WindowSmalWidth;

        public void PatientWindowMediumMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                PatientWindowSize = DefaultWindowsSizes.Medium;
                UpdatePatientWindowLayout();
            }
        }

        public void PatientWindowLargeMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                PatientWindowSize = DefaultWindowsSizes.Large;
                UpdatePatientWindowLayout();
            }
        }

        /// <summary>
        /// The backing field starts at "60%", the same value as the default WindowLargeWidth.
        /// </summary>
        public string windowWidth = "60%";
        [Parameter] 
        public string WindowWidth
        {
            get
            {
                return windowWidth;
            }
            set
            {
                windowWidth = value;
            }
        }









        public bool ShouldSelectAll { get; set; }
        /// <summary>
        /// Holds the rendered patient grid so the page can reach its instance.
        /// </summary>
        public TelerikGrid<SearchPatientViewDTO> PatientGridRef { get; set; }


    }
}
