/*
 * Sends contract list, read, save and delete requests to the clinic API through HttpRequestManager
 * and returns what it gives back. The list call targets the ContractView route and puts paging,
 * sorting, search and an id-to-find value in the query string. The other three methods target the
 * Contract route. No instance state is kept, so each call stands alone.
 */
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.View.Contract;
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
    public class ContractManager : IContractManager
    {
        private const string editContractAddress = "api/Clinic/Contract";
        private const string viewContractAddress = "api/Clinic/ContractView";

        /// <summary>
        /// Every argument is converted to text for the query string, so a pageNumber of 3 and a
        /// pageSize of 20 become PageNumber=3 and PageSize=20. A null orderBy or searchTerm throws
        /// on ToString.
        /// </summary>
        public async Task<ServiceResult<List<GetAllContractViewDTO>>> GetAllContracts(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken = default)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
            parameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
            parameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
            parameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
            parameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
            parameters.Add(new QueryParameter("searchTerm", searchTerm.ToString()));
            var model = (await HttpRequestManager.Get<List<GetAllContractViewDTO>>(viewContractAddress, parameters, cancellationToken));
            if (model != null)
            {
                return model;
            }
            return null;
        }
        public async Task<ContractDTO> Get(long id, CancellationToken cancellationToken)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(new QueryParameter("id", id.ToString()));
            // Result takes the payload out of the awaited ServiceResult, so callers get a bare
            // ContractDTO and nothing else the wrapper carries.
            var model = (await HttpRequestManager.Get<ContractDTO>(editContractAddress, parameters, cancellationToken)).Result;
            return model;
        }
        public async Task<ServiceResult<IdResult>> CreateOrUpdate(ContractDTO Contract, FormState formState, CancellationToken cancellationToken)
        {
            // The JSON key comes from the parameter name, giving {"Contract": {...}}.
            dynamic body = new { Contract };
            string json = JsonConvert.SerializeObject(body);
            // Only FormState.Create sends a POST; every other form state sends a PUT, so an update
            // must come from a non-Create state.
            return await HttpRequestManager.PutPostQuery(formState == FormState.Create ? RequestType.POST : RequestType.PUT, editContractAddress, new StringContent(json, Encoding.UTF8, "application/json"), cancellationToken);
        }

        public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            // The single id is sent under the plural key IDs.
            parameters.Add(new QueryParameter("IDs", id.ToString()));
            return await HttpRequestManager.Delete(editContractAddress, parameters, cancellationToken);
        }
    }
}
