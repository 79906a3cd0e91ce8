using Rendanix.Patient.Request;
using Furion.DependencyInjection;

namespace Rendanix.Patient.Service;

/// <summary>
/// 在线租户订阅服务接口
/// </summary>
[Description("在线租户订阅服务接口")]
public interface IOnlineTenantSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
{
    /// <summary>
    /// 设置在线租户
    /// </summary>
    /// <param name="request">设置在线租户请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置在线租户任务</returns>
    Task SetAsync(SetOnlineTenantRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步在线租户
    /// </summary>
    /// <param name="request">同步在线租户</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>同步在线租户任务</returns>
    Task SyncAsync(SyncRequest<SetOnlineTenantRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除在线租户
    /// </summary>
    /// <param name="request">在线租户主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>删除在线租户任务</returns>
    Task DeleteAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default);
}
