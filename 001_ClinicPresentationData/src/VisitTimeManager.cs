/*
 * Sends visit-time requests from the presentation layer to a web API through the static
 * HttpRequestManager and returns its ServiceResult values. The two list queries build the same
 * eight query parameters and differ only in their route and result type. Get, CreateOrUpdate and
 * Delete all use the edit route, while the list queries use the view route. The class keeps no
 * per-instance state, so each call stands alone.
 */
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.VisitTime;
using Clinic.Presentation.Interface;
using FrameworkPresentation.Shared;
using Framework.Common;
using Newtonsoft.Json;
using System.Text;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Clinic.Presentation.Data
{
    public class VisitTimeManager : IVisitTimeManager
    {
        /// <summary>
        /// Route for single-item reads and for create, update and delete.
        /// </summary>
        private const string editVisitTimeAddress = "api/Clinic/VisitTime";
        /// <summary>
        /// Route for paged list queries; GetAllVisitTimeVisit appends a sub-path to it.
        /// </summary>
        private const string viewVisitTimeAddress = "api/Clinic/VisitTimeView";

        /// <summary>
        /// Builds paging, ordering, search and date-filter parameters in a fixed order; itemToFind
        /// defaults to 0 and is then sent as IdToFind "0".
        /// </summary>
        public async Task<ServiceResult<List<GetAllVisitTimeViewDTO>>> GetAllVisitTime(
            int? year,
            int? month,
            int? day,
            int pageNumber,
            int pageSize,
            string orderBy,
            bool isAssending,
            long itemToFind = 0,
            CancellationToken cancellationToken = default)
        {
            List<QueryParameter> queryParameters = new List<QueryParameter>();

            queryParameters.Add(
                    new QueryParameter("PageNumber", pageNumber.ToString()
                    ));

            queryParameters.Add(
                    new QueryParameter("PageSize", pageSize.ToString()
                    ));


            // orderBy must be non-null, because ToString is called on it.
            queryParameters.Add(
                    new QueryParameter("OrderBy", orderBy.ToString()
                    ));

            // bool.ToString yields "True" or "False", so the query carries capitalised values.
            queryParameters.Add(
                    new QueryParameter("IsAssending", isAssending.ToString()
                    ));

            queryParameters.Add(
                    new QueryParameter("IdToFind", itemToFind.ToString()
                    ));

            // A missing date part still adds a parameter, with a null value, rather than being
            // left out: day 5 gives "5", while no day gives null.
            queryParameters.Add(
                    new QueryParameter("day", day.HasValue ? day.Value.ToString() : null
                    ));

            queryParameters.Add(
                    new QueryParameter("month", month.HasValue ? month.Value.ToString() : null
                    ));

            queryParameters.Add(
                 new QueryParameter("year", year.HasValue ? year.Value.ToString() : null
                 ));

            // The ServiceResult is returned as received, including null.
            var result = await HttpRequestManager.Get<List<GetAllVisitTimeViewDTO>>(viewVisitTimeAddress, queryParameters, cancellationToken);
            if (result == null)
                return null;
            else
                return result;

        }

        /// <summary>
        /// Takes the same inputs as GetAllVisitTime, but itemToFind is required and the request
        /// goes to api/Clinic/VisitTimeView/GetAllVisitTimeVisit.
        /// </summary>
        public async Task<ServiceResult<List<GetAllVisitTimeVisitViewDTO>>> GetAllVisitTimeVisit(
            int? year,
            int? month,
            int? day,
            int pageNumber,
            int pageSize,
            string orderBy,
            bool isAssending,
            long itemToFind,
            CancellationToken cancellationToken = default)
        {
            List<QueryParameter> queryParameters = new List<QueryParameter>();

            queryParameters.Add(
                    new QueryParameter("PageNumber", pageNumber.ToString()
                    ));

            queryParameters.Add(
                    new QueryParameter("PageSize", pageSize.ToString()
                    ));


            queryParameters.Add(
                    new QueryParameter("OrderBy", orderBy.ToString()
                    ));

            queryParameters.Add(
                    new QueryParameter("IsAssending", isAssending.ToString()
                    ));

            queryParameters.Add(
                    new QueryParameter("IdToFind", itemToFind.ToString()
                    ));

            queryParameters.Add(
                    new QueryParameter("day", day.HasValue ? day.Value.ToString() : null
                    ));

            queryParameters.Add(
                    new QueryParameter("month", month.HasValue ? month.Value.ToString() : null
                    ));

            queryParameters.Add(
                 new QueryParameter("year", year.HasValue ? year.Value.ToString() : null
                 ));

            var result = await HttpRequestManager.Get<List<GetAllVisitTimeVisitViewDTO>>(viewVisitTimeAddress + "/GetAllVisitTimeVisit", queryParameters, cancellationToken);
            if (result == null)
                return null;
            else
                return result;

        }

        /// <summary>
        /// Returns only the Result of the ServiceResult, so the call's result must be non-null when
        /// its Result is read.
        /// </summary>
        public async Task<VisitTimeDTO> Get(long id
            , CancellationToken cancellationToken = default)
        {
            List<QueryParameter> queryParameters = new();

            // An id of 42 is sent as id=42.
            queryParameters.Add(
                    new QueryParameter("id", id.ToString()
                    ));

            var result = await HttpRequestManager.Get<VisitTimeDTO>(editVisitTimeAddress, queryParameters, cancellationToken);
            return result.Result;
        }

        /// <summary>
        /// In Create state the request is sent as POST; in any other state it is sent as PUT.
        /// </summary>
        public async Task<ServiceResult<IdResult>> CreateOrUpdate(VisitTimeDTO VisitTime, FormState formState,
            CancellationToken cancellationToken)
        {
            // The anonymous wrapper makes the body {"VisitTime": {...}}, with the key taken from
            // the parameter name, so renaming that parameter changes the JSON.
            HttpContent content = new StringContent(JsonConvert.SerializeObject(new { VisitTime }), Encoding.UTF8, "application/json");

            // Both verbs target the same edit route.
            var result = await HttpRequestManager.PutPostQuery(
                formState == FormState.Create ? RequestType.POST : RequestType.PUT
                , editVisitTimeAddress
                , content, cancellationToken);

            return result;
        }


        public async Task<ServiceResult<BoolResult>> Delete(long id,
            CancellationToken cancellationToken)
        {
            List<QueryParameter> queryParameters = new List<QueryParameter>();
            // A single id goes under the plural key IDs, so id 7 becomes IDs=7.
            queryParameters.Add(
                    new QueryParameter("IDs", id.ToString())
                    );


            // The ServiceResult is returned unchanged.
            var result = await HttpRequestManager.Delete(editVisitTimeAddress, queryParameters, cancellationToken);
            return result;
        }

    }
}
