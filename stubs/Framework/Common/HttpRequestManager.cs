// Stand-in for the in-house framework: static HTTP client for the clinic web API (JSON via Newtonsoft).
using Newtonsoft.Json;

namespace Framework.Common;

public static class HttpRequestManager
{
    static readonly HttpClient client = new();

    /// <summary>Base address of the web API; set by the host from its setting ClinicApi, and by the tests.</summary>
    public static string BaseAddress { get; set; }

    // The two trailing arguments the managers pass change nothing here.
    public static Task<ServiceResult<T>> Get<T>(string address, List<QueryParameter> parameters, CancellationToken cancellationToken, string ignoredText = "", bool ignoredFlag = true)
        => Send<ServiceResult<T>>(new HttpRequestMessage(HttpMethod.Get, Url(address, parameters)), cancellationToken);

    public static Task<ServiceResult<IdResult>> PutPostQuery(RequestType type, string address, HttpContent content, CancellationToken cancellationToken)
        => Send<ServiceResult<IdResult>>(new HttpRequestMessage(type == RequestType.POST ? HttpMethod.Post : HttpMethod.Put, Url(address, null)) { Content = content }, cancellationToken);

    public static Task<ServiceResult<BoolResult>> Delete(string address, List<QueryParameter> parameters, CancellationToken cancellationToken)
        => Send<ServiceResult<BoolResult>>(new HttpRequestMessage(HttpMethod.Delete, Url(address, parameters)), cancellationToken);

    static string Url(string address, List<QueryParameter>? parameters)
    {
        var url = BaseAddress.TrimEnd('/') + "/" + address.TrimStart('/');
        var query = string.Join("&", (parameters ?? []).Where(p => p.Value != null)
            .Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(p.Value!)));
        return query.Length == 0 ? url : url + "?" + query;
    }

    static async Task<T> Send<T>(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        using var response = await client.SendAsync(request, cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
            throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {body}", null, response.StatusCode);
        return JsonConvert.DeserializeObject<T>(body);
    }
}
