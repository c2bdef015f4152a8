/*
 * Client-side access to drug panels, built by routing list, read, save and delete calls through
 * HttpRequestManager. The paged list goes to the view path, and the other calls go to the edit
 * path. Saving differs from a plain record save because the body also carries id lists. On create
 * it sends disease and drug ids to add, and on edit it also sends ids to remove. One formState
 * value decides both the body shape and the HTTP verb.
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
using Clinic.Application.DTO.View.DrugPanel;

namespace Clinic.Presentation.Data;

public class DrugPanelManager : IDrugPanelManager
{
    const string editDrugPanelAddress = "api/Clinic/DrugPanel";
    const string viewDrugPanelAddress = "api/Clinic/DrugPanelView";
    /// <summary>
    /// The query carries six parameters. Booleans and numbers pass through ToString(), for example
    /// page 2 of 10 is sent as PageNumber=2 and PageSize=10.
    /// </summary>
    public async Task<ServiceResult<List<GetAllDrugPanelViewDTO>>> GetAllDrugPanel(string searchTerm, int pageNumber, int pageSize, string orderBy,
                          bool isAssending, long itemToFind, CancellationToken cancellationToken = default)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
        queryParameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
        queryParameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
        queryParameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
        queryParameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
        // searchTerm and orderBy must be non-null, because calling ToString() on null throws
        // before the request is sent.
        queryParameters.Add(new QueryParameter("searchTerm", searchTerm.ToString()));
        var response = await HttpRequestManager.Get<List<GetAllDrugPanelViewDTO>>(viewDrugPanelAddress,
                                                                      queryParameters, cancellationToken);
        if (response == null) return null;
        return response;
    }

    public async Task<DrugPanelDTO> Get(long id, CancellationToken cancellationToken = default)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("id", id.ToString()));
        var response = await HttpRequestManager.Get<DrugPanelDTO>(editDrugPanelAddress,
                                                              queryParameters, cancellationToken);
        // Only the payload of the ServiceResult is returned to the caller.
        return response.Result;
    }
    public async Task<ServiceResult<IdResult>> CreateOrUpdate(DrugPanelDTO DrugPanel, List<long> NewDiseaseIds, List<long> NewDrugIds, List<long> DeletedDiseaseIds,
                                                               List<long> DeletedDrugIds, FormState formState,
                                      CancellationToken cancellationToken)
    {
        // The create body leaves out DeletedDiseaseIds and DeletedDrugIds, so those lists are
        // ignored when formState is Create, even if they hold ids.
        dynamic addBody = new
        {
            DrugPanel,
            NewDiseaseIds,
            NewDrugIds
        };

        // The edit body holds the panel and all four id lists. JSON property names follow the
        // parameter names, for example
        // {"DrugPanel":{...},"NewDiseaseIds":[3],"DeletedDiseaseIds":[],"NewDrugIds":[],"DeletedDrugIds":[7]}.
        dynamic editBody = new
        {
            DrugPanel,
            NewDiseaseIds,
            DeletedDiseaseIds,
            NewDrugIds,
            DeletedDrugIds
        };
        
        // The same formState test picks the body here and the verb below. Create always pairs
        // addBody with POST, and any other state pairs editBody with PUT.
        var Content = new StringContent(JsonConvert.SerializeObject(formState == FormState.Create ? addBody : editBody), Encoding.UTF8,
            "application/json");
        return await HttpRequestManager.PutPostQuery(formState == FormState.Create ? RequestType.Post :
            RequestType.Put, editDrugPanelAddress, Content, cancellationToken);
    }
    public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
    {
        var queryParameters = new List<QueryParameter>();
        // The single id is sent under the plural key IDs.
        queryParameters.Add(new QueryParameter("IDs", id.ToString()));
        return await HttpRequestManager.Delete(editDrugPanelAddress,
                                                    queryParameters, cancellationToken);
    }
}
