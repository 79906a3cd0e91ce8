using Rendanix.Patient.Response;

namespace Rendanix.Patient.Service;

/// <summary>
/// 在线租户服务接口
/// </summary>
[Description("在线租户服务接口")]
public interface IOnlineTenantService : IService
{
    /// <summary>
    /// Returns the notice for one tenant by its raw id, in the same request type that
    /// IPatientHub.NoticeAsync takes, so a caller can forward it to the hub as is. The subscriber
    /// interface has no matching method, so notices are read only through this service and the
    /// client. Set, sync and delete are also exposed here as service methods that return a bool,
    /// while the subscriber versions return a plain Task.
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
    /// 设置在线租户
    /// </summary>
    /// <param name="request">设置在线租户请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置在线租户任务</returns>
    [DisplayName("设置在线租户")]
    Task<bool> SetAsync(SetOnlineTenantRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步在线租户
    /// </summary>
    /// <param name="request">同步在线租户</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>同步在线租户任务</returns>
    [DisplayName("同步在线租户")]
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
