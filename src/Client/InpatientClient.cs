namespace Rendanix.Patient.Client;

/// <summary>
/// 病人住院信息访问客户端
/// </summary>
[Description("病人住院信息访问客户端类")]
public class InpatientClient(HttpClient httpClient) : PatientClient(httpClient, "inpatient"), IInpatientClient
{
    /// <inheritdoc />
    public async Task<IPagedList<InpatientItemResponse>> PageAsync(PageInpatientRequest request, CancellationToken cancellationToken = default)
        => await PostAsync<PagedList<InpatientItemResponse>>("page", request, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<InpatientItemResponse>> GetListAsync(ListInpatientRequest request, CancellationToken cancellationToken = default)
        => await PostAsync<List<InpatientItemResponse>>("list", request, cancellationToken);

    /// <inheritdoc />
    public Task<InpatientResponse> GetAsync(KeyInpatientRequest request, CancellationToken cancellationToken = default)
        => PostAsync<InpatientResponse>("get", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SetAsync(SetInpatientRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("set", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SetNurseLevelAsync(SetNurseLevelRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("setnurselevel", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SetPathosisStatusAsync(SetPathosisStatusRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("setpathosisstatus", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("setpatienttype", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetInpatientRequest> request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("sync", request, cancellationToken);

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyInpatientRequest request, CancellationToken cancellationToken = default)
        => PostAsync<bool>("delete", request, cancellationToken);
}
