namespace Rendanix.Patient.Client;

/// <summary>
/// 在线租户访问客户端接口
/// </summary>
[Description("在线租户访问客户端类")]
public interface IOnlineTenantClient : ISetClient<SetOnlineTenantRequest>
{
    /// <summary>
    /// Reads the notice content for one tenant by its raw id rather than a key request object. The
    /// result has the same request type that IPatientHub.NoticeAsync accepts, so it can be passed
    /// to the hub without mapping. SetAsync is inherited from ISetClient, so this interface only
    /// declares reads, sync and delete.
    /// </summary>
    Task<PatientNoticeRequest> GetNoticeAsync(long tenantId, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取在线租户分页列表
    /// </summary>
    /// <param name="request">查询在线租户分页数据请求参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>在线租户列表</returns>
    [DisplayName("获取在线租户分页列表")]
    Task<IPagedList<OnlineTenantItemResponse>> PageAsync(PageOnlineTenantRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取在线租户列表
    /// </summary>
    /// <param name="request">查询在线租户列表数据请求参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>在线租户列表</returns>
    [DisplayName("获取在线租户列表")]
    Task<IEnumerable<OnlineTenantItemResponse>> GetListAsync(ListOnlineTenantRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取在线租户
    /// </summary>
    /// <param name="request">在线租户主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>在线租户</returns>
    [DisplayName("获取单条在线租户对象实例")]
    Task<OnlineTenantResponse> GetAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步在线租户
    /// </summary>
    /// <param name="request">同步在线租户</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>同步在线租户任务</returns>
    Task<bool> SyncAsync(SyncRequest<SetOnlineTenantRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除在线租户
    /// </summary>
    /// <param name="request">在线租户主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>删除在线租户任务</returns>
    [DisplayName("删除在线租户")]
    Task<bool> DeleteAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default);
}
