/*
 * Lets presentation code list, fetch, save and remove diseases by issuing requests to the clinic
 * API through HttpRequestManager. Listing hits the DiseaseView route with paging and filter values
 * in the query string. Fetching, saving and deleting hit the Disease route. Nothing is cached
 * between calls, so each method builds its request from its arguments alone.
 */
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.Disease;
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
    public class DiseaseManager : IDiseaseManager
    {
        private const string editDiseaseAddress = "api/Clinic/Disease";
        private const string viewDiseaseAddress = "api/Clinic/DiseaseView";

        /// <summary>
        /// Unlike the other list calls here, isAssending defaults to true and itemToFind to 0, so a
        /// caller can omit both. In that case 0 is still sent as IdToFind=0. orderBy and searchTerm
        /// must be non-null, because ToString is called on them.
        /// </summary>
        public async Task<ServiceResult<List<GetAllDiseaseViewDTO>>> GetAllDisease(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending = true, long itemToFind = 0, CancellationToken cancellationToken = default)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
            parameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
            parameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
            parameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
            parameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
            parameters.Add(new QueryParameter("searchTerm", searchTerm.ToString()));
            // The list call uses the view route. The reply is passed back in its ServiceResult
            // wrapper, not unwrapped.
            var model = (await HttpRequestManager.Get<List<GetAllDiseaseViewDTO>>(viewDiseaseAddress, parameters, cancellationToken));
            if (model != null)
            {
                return model;
            }
            return null;
        }
        public async Task<DiseaseDTO> Get(long id, CancellationToken cancellationToken)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("id", id.ToString()));
            // Result unwraps the awaited ServiceResult, and only the DiseaseDTO payload reaches
            // the caller.
            var model = (await HttpRequestManager.Get<DiseaseDTO>(editDiseaseAddress, parameters, cancellationToken)).Result;
            return model;
        }
        public async Task<ServiceResult<IdResult>> CreateOrUpdate(DiseaseDTO Disease, FormState formState, CancellationToken cancellationToken)
        {
            // The anonymous wrapper puts the DTO under the key Disease, so renaming the parameter
            // renames the JSON field.
            dynamic body = new { Disease };
            string json = JsonConvert.SerializeObject(body);
            // The body is sent as UTF-8 application/json. A Create state picks POST, and any other
            // state picks PUT.
            return await HttpRequestManager.PutPostQuery(formState == FormState.Create ? RequestType.POST : RequestType.PUT, editDiseaseAddress, new StringContent(json, Encoding.UTF8, "application/json"), cancellationToken);
        }

        public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            // A single id is sent under the plural key IDs, one per call.
            parameters.Add(new QueryParameter("IDs", id.ToString()));
            return await HttpRequestManager.Delete(editDiseaseAddress, parameters, cancellationToken);
        }
    }
}
