/*
 * Client-side access to drug records, built by turning each call into an HTTP request through
 * HttpRequestManager. The paged list reads from the view path, with paging, sorting and search
 * sent as query parameters. Reading, saving and deleting one drug all use the edit path. The class
 * holds no state beyond its two path constants, so its methods can be called in any order.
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
using Clinic.Application.DTO.View.Drug;

namespace Clinic.Presentation.Data;

public class DrugManager : IDrugManager
{
    /// <summary>
    /// The edit path serves single-record reads and every write, while the view path below serves
    /// only the paged list.
    /// </summary>
    const string editDrugAddress = "api/Clinic/Drug";
    const string viewDrugAddress = "api/Clinic/DrugView";
    public async Task<ServiceResult<List<GetAllDrugViewDTO>>> GetAllDrug(string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending,
                            long itemToFind, CancellationToken cancellationToken = default)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
        queryParameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
        queryParameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
        // bool.ToString() yields "True" or "False", so an ascending request is sent as
        // IsAssending=True.
        queryParameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
        queryParameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
        // searchTerm, like orderBy above, is dereferenced with ToString(), so a null value throws
        // NullReferenceException before any request is made.
        queryParameters.Add(new QueryParameter("searchTerm", searchTerm.ToString()));
        var response = await HttpRequestManager.Get<List<GetAllDrugViewDTO>>(viewDrugAddress,
                                                                      queryParameters, cancellationToken);
        // The response is passed back unchanged, with the ServiceResult wrapper kept so the caller
        // can inspect it.
        if (response == null) return null;
        return response;
    }

    public async Task<DrugDTO> Get(long id, CancellationToken cancellationToken)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("id", id.ToString()));
        var response = await HttpRequestManager.Get<DrugDTO>(editDrugAddress,
                                                              queryParameters, cancellationToken);
        // Only the Result payload is returned, so callers of Get receive the DTO itself without
        // the ServiceResult around it.
        return response.Result;
    }
    public async Task<ServiceResult<IdResult>> CreateOrUpdate(DrugDTO Drug, FormState formState,
                                      CancellationToken cancellationToken)
    {
        // Wrapping the DTO in an anonymous object makes the JSON body an object with a single Drug
        // property, for example {"Drug":{...}}, rather than the bare DTO.
        dynamic body = new
        {
            Drug
        };

        var Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8,
            "application/json");
        // FormState.Create selects POST, and every other form state is sent as PUT to the same
        // path.
        return await HttpRequestManager.PutPostQuery(formState == FormState.Create ? RequestType.Post :
            RequestType.Put, editDrugAddress, Content, cancellationToken);
    }
    public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
    {
        var queryParameters = new List<QueryParameter>();
        // The single id is sent under the plural key IDs.
        queryParameters.Add(new QueryParameter("IDs", id.ToString()));
        return await HttpRequestManager.Delete(editDrugAddress,
                                                    queryParameters, cancellationToken);
    }
}
