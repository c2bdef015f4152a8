/*
 * Wraps the clinic city endpoints for the presentation layer, turning each call into an HTTP
 * request through the shared HttpRequestManager. The paged list goes to the view route, while
 * single-record reads, saves and deletes go to the edit route. The only state is the two route
 * constants, so the methods can be called in any order.
 */
using Clinic.Application.DTO.Edit.City;
using Clinic.Application.DTO.View.City;
using Clinic.Presentation.Interface;
using Framework.Common;
using FrameworkPresentation.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Clinic.Presentation.Data
{
    public class CityManager : ICityManager
    {
        /// <summary>
        /// Single-record reads, create, update and delete all share this route; only the paged list
        /// uses the view route below.
        /// </summary>
        private const string editCityAddress = "api/Clinic/City";
        private const string viewCityAddress = "api/Clinic/CityView";

        public async Task<ServiceResult<List<GetAllCityViewDTO>>> GetAllCity(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken = default)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
            parameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
            // ToString is called on orderBy and searchTerm, so both must be non-null or the call
            // throws before any request is sent.
            parameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
            // bool.ToString yields "True" or "False", so isAssending true goes out as
            // IsAssending=True.
            parameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
            parameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
            parameters.Add(new QueryParameter("searchTerm", searchTerm.ToString()));
            var model = (await HttpRequestManager.Get<List<GetAllCityViewDTO>>(viewCityAddress, parameters, cancellationToken));
            // The whole ServiceResult wrapper is handed back, unlike Get, which unwraps it.
            if (model != null)
            {
                return model;
            }
            return null;
        }
        public async Task<CityDTO> Get(long id, CancellationToken cancellationToken = default)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("id", id.ToString()));
            var model = (await HttpRequestManager.Get<CityDTO>(editCityAddress, parameters, cancellationToken)).Result;
            return model;
        }
        public async Task<ServiceResult<IdResult>> CreateOrUpdate(CityDTO City, FormState formState, CancellationToken cancellationToken)
        {
            // Json.NET names the anonymous property after the parameter, so a city serializes as
            // {"City": {...}}; renaming the parameter changes the JSON key the server receives.
            dynamic body = new { City };
            string json = JsonConvert.SerializeObject(body);
            // FormState.Create selects POST and any other state selects PUT.
            return await HttpRequestManager.PutPostQuery(formState == FormState.Create ? RequestType.POST : RequestType.PUT, editCityAddress, new StringContent(json, Encoding.UTF8, "application/json"), cancellationToken);
        }

        public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("IDs", id.ToString()));
            return await HttpRequestManager.Delete(editCityAddress, parameters, cancellationToken);
        }
    }
}
