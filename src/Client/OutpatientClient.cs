namespace Rendanix.Patient.Client;

/// <summary>
/// 病人门诊信息访问客户端
/// </summary>
[Description("病人门诊信息访问客户端类")]
public class OutpatientClient(HttpClient httpClient) : PatientClient(httpClient, "outpatient"), IOutpatientClient
{
    /// <inheritdoc />
    public async Task<IPagedList<OutpatientItemResponse>> PageAsync(PageOutpatientRequest request, CancellationToken cancellationToken = default)
        => await PostAsync<PagedList<OutpatientItemResponse>>("page", request, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<OutpatientItemResponse>> GetListAsync(ListOutpatientRequest request, CancellationToken cancellationToken = default)
        => await PostAsync<List<OutpatientItemResponse>>("list", request, cancellationToken);

    /// <inheritdoc />
    public Task<OutpatientResponse> GetAsync(KeyOutpatientRequest request, CancellationToken cancellationToken = default)
        => PostAsync<OutpatientResponse>("get", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SetAsync(SetOutpatientRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("set", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("setpatienttype", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetOutpatientRequest> request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("sync", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyOutpatientRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("delete", request, cancellationToken);
}
