/*
 * Maps country list, lookup, save and delete operations onto HTTP calls against the clinic API via
 * HttpRequestManager. The list request uses the CountryView route, while lookup, save and delete
 * use the Country route with an id or JSON body. The class keeps only the two route strings, so
 * calls need no setup and no particular order.
 */
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.Country;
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
    public class CountryManager : ICountryManager
    {
        private const string editCountryAddress = "api/Clinic/Country";
        private const string viewCountryAddress = "api/Clinic/CountryView";

        /// <summary>
        /// itemToFind is sent as IdToFind and searchTerm under the lower-case key searchTerm; these
        /// are the exact keys that go out, so keep them when editing.
        /// </summary>
        public async Task<ServiceResult<List<GetAllCountryViewDTO>>> GetAllCountry(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken = default)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
            parameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
            parameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
            parameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
            parameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
            parameters.Add(new QueryParameter("searchTerm", searchTerm.ToString()));
            // The list result keeps its ServiceResult wrapper and is returned as is, or null when
            // none came back.
            var model = (await HttpRequestManager.Get<List<GetAllCountryViewDTO>>(viewCountryAddress, parameters, cancellationToken));
            if (model != null)
            {
                return model;
            }
            return null;
        }
        public async Task<CountryDTO> Get(long id, CancellationToken cancellationToken)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("id", id.ToString()));
            // Only the Result member of the reply is returned, so the caller gets a CountryDTO
            // without the surrounding wrapper.
            var model = (await HttpRequestManager.Get<CountryDTO>(editCountryAddress, parameters, cancellationToken)).Result;
            return model;
        }
        public async Task<ServiceResult<IdResult>> CreateOrUpdate(CountryDTO Country, FormState formState, CancellationToken cancellationToken)
        {
            // Serializing the anonymous object nests the DTO under a key taken from the parameter
            // name: {"Country": {...}}.
            dynamic body = new { Country };
            string json = JsonConvert.SerializeObject(body);
            return await HttpRequestManager.PutPostQuery(formState == FormState.Create ? RequestType.POST : RequestType.PUT, editCountryAddress, new StringContent(json, Encoding.UTF8, "application/json"), cancellationToken);
        }

        public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            // The id goes out under the key IDs, so id 42 becomes IDs=42. The delete reply is
            // returned unchanged.
            parameters.Add(new QueryParameter("IDs", id.ToString()));
            return await HttpRequestManager.Delete(editCountryAddress, parameters, cancellationToken);
        }
    }
}
