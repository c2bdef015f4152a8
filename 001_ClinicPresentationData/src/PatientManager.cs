/*
 * Client-side access to patient records, built by turning each call into an HTTP request through
 * HttpRequestManager. Two list calls read from the view path: a full paged list and a search under
 * its search sub-path. Each returns its own row type. Reading, saving and deleting one patient use
 * the edit path. Query parameters are built the same way in both list calls, but the search term
 * is handled differently in each.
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
using Clinic.Application.DTO.Edit.Patient;
using Clinic.Application.DTO.View.Patient;

namespace Clinic.Presentation.Data;

public class PatientManager : IPatientManager
{
    const string editPatientAddress = "api/Clinic/Patient";
    const string viewPatientAddress = "api/Clinic/PatientView";
    /// <summary>
    /// Unlike the other list calls, the search term here is not dereferenced. Only orderBy must be
    /// non-null.
    /// </summary>
    public async Task<ServiceResult<List<GetAllPatientViewDTO>>> GetAllPatient(string SearchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending,
                              long itemToFind, CancellationToken cancellationToken = default)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
        queryParameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
        queryParameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
        queryParameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
        queryParameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
        // SearchTerm is passed as is, without ToString(). A null term therefore reaches
        // QueryParameter unchanged instead of throwing here.
        queryParameters.Add(new QueryParameter("SearchTerm", SearchTerm));
        var response = await HttpRequestManager.Get<List<GetAllPatientViewDTO>>(viewPatientAddress,
                                                                      queryParameters, cancellationToken);
        if (response == null) return null;
        return response;
    }

    /// <summary>
    /// This builds the same six parameters as GetAllPatient but returns SearchPatientViewDTO rows.
    /// SearchTerm is declared nullable.
    /// </summary>
    public async Task<ServiceResult<List<SearchPatientViewDTO>>> SearchPatient(string? SearchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending,
                          long itemToFind, CancellationToken cancellationToken = default)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("PageNumber", pageNumber.ToString()));
        queryParameters.Add(new QueryParameter("PageSize", pageSize.ToString()));
        queryParameters.Add(new QueryParameter("OrderBy", orderBy.ToString()));
        queryParameters.Add(new QueryParameter("IsAssending", isAssending.ToString()));
        queryParameters.Add(new QueryParameter("IdToFind", itemToFind.ToString()));
        // The null-conditional call turns a null SearchTerm into a null value, so an empty search
        // does not throw.
        queryParameters.Add(new QueryParameter("SearchTerm", SearchTerm?.ToString()));
        // This literal is viewPatientAddress followed by "/search", written out in full instead of
        // built from the constant.
        var response = await HttpRequestManager.Get<List<SearchPatientViewDTO>>("api/Clinic/PatientView/search",
                                                                      queryParameters, cancellationToken);
        if (response == null) return null;
        return response;
    }

    public async Task<PatientDTO> Get(long id, CancellationToken cancellationToken = default)
    {
        var queryParameters = new List<QueryParameter>();
        queryParameters.Add(new QueryParameter("id", id.ToString()));
        var response = await HttpRequestManager.Get<PatientDTO>(editPatientAddress,
                                                              queryParameters, cancellationToken);
        // Only the Result payload is returned, without the ServiceResult wrapper.
        return response.Result;
    }
    public async Task<ServiceResult<IdResult>> CreateOrUpdate(PatientDTO Patient, FormState formState,
                                      CancellationToken cancellationToken)
    {
        // The anonymous wrapper makes the JSON body {"Patient":{...}}. The property name comes
        // from the parameter name.
        dynamic body = new
        {
            Patient
        };

        var Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8,
            "application/json");
        // FormState.Create selects POST, and every other state selects PUT to the same edit path.
        return await HttpRequestManager.PutPostQuery(formState == FormState.Create ? RequestType.Post :
            RequestType.Put, editPatientAddress, Content, cancellationToken);
    }
    public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
    {
        var queryParameters = new List<QueryParameter>();
        // The single id is sent under the plural key IDs.
        queryParameters.Add(new QueryParameter("IDs", id.ToString()));
        return await HttpRequestManager.Delete(editPatientAddress,
                                                    queryParameters, cancellationToken);
    }
}
