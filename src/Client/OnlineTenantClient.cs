namespace Rendanix.Patient.Client;

/// <summary>
/// 在线租户访问客户端
/// </summary>
[Description("在线租户访问客户端类")]
public class OnlineTenantClient(HttpClient httpClient) : PatientClient(httpClient, "onlinetenant"), IOnlineTenantClient
{
    /// <inheritdoc />
    public Task<PatientNoticeRequest> GetNoticeAsync(long tenantId, CancellationToken cancellationToken = default)
        => GetJsonAsync<PatientNoticeRequest>($"notice/{tenantId}", cancellationToken);

    /// <inheritdoc />
    public async Task<IPagedList<OnlineTenantItemResponse>> PageAsync(PageOnlineTenantRequest request, CancellationToken cancellationToken = default)
        => await PostAsync<PagedList<OnlineTenantItemResponse>>("page", request, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<OnlineTenantItemResponse>> GetListAsync(ListOnlineTenantRequest request, CancellationToken cancellationToken = default)
        => await PostAsync<List<OnlineTenantItemResponse>>("list", request, cancellationToken);

    /// <inheritdoc />
    public Task<OnlineTenantResponse> GetAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default)
        => PostAsync<OnlineTenantResponse>("get", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SetAsync(SetOnlineTenantRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("set", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetOnlineTenantRequest> request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("sync", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("delete", request, cancellationToken);
}
