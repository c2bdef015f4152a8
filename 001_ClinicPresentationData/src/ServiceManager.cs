/*
 * Client-side access to service records, built by turning each call into an HTTP request through
 * HttpRequestManager and returning its typed result. The paged list reads from the view path using
 * paging, sorting and search query parameters. Reading, saving and deleting one service use the
 * edit path. No state is kept between calls.
 */
using Clinic.Presentation.Interface;
using System.Threading;
using System.Collections.Generic;
using Task = System.Threading.Tasks.Task;
using Framework.Common;
using System.Net.Http;
using Newtonsoft.Json;
using FrameworkPresentation.Shared;
using System.Text;
using Clinic.Application.DTO.Edit.BloodType;


using Clinic.Application.DTO.View.Service;

namespace Clinic.Presentation.Data;

public class ServiceManager : IServiceManager
{
    const string editServiceAddress = "api/Clinic/Service";
    const string viewServiceAddress = "api/Clinic/ServiceView";
    /// <summary>
    /// orderBy and searchTerm are both dereferenced with ToString(), so both must be non-null.
    /// Descending order is sent as IsAssending=False.
    /// </summary>
    public async Task<ServiceResult<List<GetAllServiceViewDTO>>> GetAllServices(string searchTerm, int pageNumber, int pageSize, string orderBy,
                                                        bool isAssending, long itemToFind, CancellationToken cancellationToken = default)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
        queryParameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
        queryParameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
        queryParameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
        queryParameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
        queryParameters.Add(new QueryParameter("searchTerm", searchTerm.ToString()));
        var response = await HttpRequestManager.Get<List<GetAllServiceViewDTO>>(viewServiceAddress,
                                                                      queryParameters, cancellationToken);
        // The list response is returned as is, with its ServiceResult wrapper.
        if (response == null) return null;
        return response;
    }

    public async Task<ServiceDTO> Get(long id, CancellationToken cancellationToken = default)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("id", id.ToString()));
        var response = await HttpRequestManager.Get<ServiceDTO>(editServiceAddress,
                                                              queryParameters, cancellationToken);
        // Only the Result payload is returned, so the caller receives the ServiceDTO itself.
        return response.Result;
    }
    public async Task<ServiceResult<IdResult>> CreateOrUpdate(ServiceDTO Service, FormState formState,
                                      CancellationToken cancellationToken)
    {
        // The DTO is nested under a Service property, giving a body of {"Service":{...}}.
        dynamic body = new
        {
            Service
        };

        var Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8,
            "application/json");
        // FormState.Create selects POST, and any other state selects PUT to the same path.
        return await HttpRequestManager.PutPostQuery(formState == FormState.Create ? RequestType.Post :
            RequestType.Put, editServiceAddress, Content, cancellationToken);
    }
    public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
    {
        var queryParameters = new List<QueryParameter>();
        // The single id is sent under the plural key IDs.
        queryParameters.Add(new QueryParameter("IDs", id.ToString()));
        return await HttpRequestManager.Delete(editServiceAddress,
                                                    queryParameters, cancellationToken);
    }
}
