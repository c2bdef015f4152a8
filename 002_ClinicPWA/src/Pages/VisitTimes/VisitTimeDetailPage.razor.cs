/*
 * Edits one visit time slot within a day chosen on the parent page. BindBaseData reads that day
 * from ParentRows, loads its existing slots and proposes start and end times just after the latest
 * one. GetData instead loads a stored slot and shows its times. SaveData turns the two time
 * strings into TimeSpans and sends the entity to VisitTimeManager before the base save runs;
 * DeleteData deletes the same way.
 */
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.VisitTime;
using Clinic.PWA.DTO;
using Clinic.Presentation.Data;
using DNTPersianUtils.Core;
using Framework.Common;
using Framework.Presentation.PWAComponents;
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Components.Detail;
using FrameworkPresentation.Shared;
using Microsoft.AspNetCore.Components;
using System.ComponentModel.DataAnnotations;
using Telerik.Blazor.Components;
namespace Clinic.PWA.Pages.VisitTimes
{
    public partial class VisitTimeDetailPage : BaseEditableDetailComponent<GetAllVisitTimeViewDTO, VisitTimeDTO>
    {
        /// <summary>
        /// Slots already on the parent day, sorted so the one ending latest comes first.
        /// </summary>
        private List<GetAllVisitTimeViewDTO> allData = new List<GetAllVisitTimeViewDTO>();
        private DayObject ParentDayObject = new DayObject();
        public VisitTimeDetailPage()
        {
        }

        public override string GetPageTitle()
        {
            return "تقویم کاری";
        }

        public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
        {
            var row = rows[0] as GetAllVisitTimeViewDTO;
            // The row must be a GetAllVisitTimeViewDTO; otherwise row is null and reading Id
            // throws.
            CurrentEntity = await new VisitTimeManager().Get(row.Id);

            DateTime date = new DateTime(CurrentEntity.Date.Value.Year, CurrentEntity.Date.Value.Month, CurrentEntity.Date.Value.Day);
            // TimeSpan.ToString gives "hh:mm:ss" text, which SaveData later parses back.
            selectedTimeFromS = CurrentEntity.TimeStart.ToString();
            selectedTimeToS = CurrentEntity.TimeEnd.ToString();
            MainTelerikForm.Refresh();

            StateHasChanged();
        }

        public override async void CreateEmptyNewEntity(bool setDefaultData = true)
        {
            CurrentEntity = new VisitTimeDTO();
            // Nothing awaits this method, so a failed lookup is caught here and leaves both time
            // boxes as BindBaseData set them.
            try
            {
                await Task.Run(GetDayItems);
                if (allData.Count > 0)
                {

                    var firstItem = allData.First();
                    DateTime date = ParentDayObject.Date;
                    selectedTimeFromS = firstItem.TimeEnd.ToString();
                    // Proposes a slot of the same length right after the latest one, e.g. latest
                    // 10:00–10:30 gives 10:30:00 to 11:00:00.
                    selectedTimeToS = (allData.Max(c => c.TimeEnd).Value + (firstItem.TimeEnd.Value - firstItem.TimeStart.Value)).ToString();
                }
            }
            catch (Exception)
            {
            }
            base.CreateEmptyNewEntity(setDefaultData);
        }

        private async Task GetDayItems()
        {
            // Fetches every slot stored for the parent day's year, month and day.
            var result = await new VisitTimeManager().GetAllVisitTime(ParentDayObject.Year, ParentDayObject.Month, ParentDayObject.Day, 1, 1000000, "Date", true);
            allData = result.Result.OrderByDescending(c => c.TimeEnd).ToList();
        }
        public override async Task BindBaseData(CancellationToken cancellationToken)
        {
            // ParentRows must be a List<object> whose first element is a DayObject, or the cast
            // throws.
            ParentDayObject = (DayObject)((List<object>)ParentRows)[0];
            await Task.Run(GetDayItems);
            if (allData.Count > 0)
            {

                var firstItem = allData.First();
                DateTime date = ParentDayObject.Date;
                selectedTimeFromS = firstItem.TimeEnd.ToString();
                // The descending sort puts the largest TimeEnd first, so Max here matches
                // firstItem.TimeEnd.
                selectedTimeToS = (allData.Max(c => c.TimeEnd).Value + (firstItem.TimeEnd.Value - firstItem.TimeStart.Value)).ToString();
            }

            CurrentEntity = new VisitTimeDTO();
        }

        /// <summary>
        /// Start and end kept as text between loading and saving; SaveData parses both.
        /// </summary>
        string selectedTimeFromS;
        string selectedTimeToS;
        public override async Task<object> SaveData(CancellationToken cancellationToken)
        {
            // Only a new slot takes its date from the parent day; an edited slot keeps its stored
            // date.
            if (FormState == FormState.Create)
            {
                CurrentEntity.Date = ParentDayObject.Date;
                CurrentEntity.Day = ParentDayObject.Day;
                CurrentEntity.Month = ParentDayObject.Month;
                CurrentEntity.Year = ParentDayObject.Year;
            }
            // A null or malformed string makes TimeSpan.Parse throw before anything is sent.
            var timefrom = TimeSpan.Parse(selectedTimeFromS);
            var timeTo = TimeSpan.Parse(selectedTimeToS);
            // Seconds are dropped, so "09:15:42" is stored as 09:15:00.
            CurrentEntity.TimeStart = new TimeSpan(timefrom.Hours, timefrom.Minutes, 0);
            CurrentEntity.TimeEnd = new TimeSpan(timeTo.Hours, timeTo.Minutes, 0);

            // The manager call comes first, so if it throws, the base save never runs.
            await new VisitTimeManager().CreateOrUpdate(CurrentEntity, FormState, cancellationToken);
            return await base.SaveData(cancellationToken);
        }

        public override async Task<object> DeleteData(CancellationToken cancellationToken)
        {
            // The stored slot is removed before the base delete runs.
            await new VisitTimeManager().Delete(CurrentEntity.Id, cancellationToken);
            return await base.DeleteData(cancellationToken);
        }

        public override void RegisterCommands()
        {
            RegisterCommand(DeleteCommand, "{93785B02-6655-41A5-A229-7FA3F916C2A9}");

            base.RegisterCommands();
        }
    }
}
