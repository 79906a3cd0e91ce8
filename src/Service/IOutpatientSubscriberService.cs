using Rendanix.Patient.Request;
using Furion.DependencyInjection;

namespace Rendanix.Patient.Service;

/// <summary>
/// 病人门诊信息订阅服务接口
/// </summary>
[Description("病人门诊信息订阅服务接口")]
public interface IOutpatientSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
{
    /// <summary>
    /// 设置病人门诊信息
    /// </summary>
    /// <param name="request">设置病人门诊信息请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置病人门诊信息任务</returns>
    Task SetAsync(SetOutpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人门诊信息贫困户类别
    /// </summary>
    /// <param name="request">设置贫困户类别请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置贫困户类别任务</returns>
    Task SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步病人门诊信息
    /// </summary>
    /// <param name="request">同步病人门诊信息</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>同步病人门诊信息任务</returns>
    Task SyncAsync(SyncRequest<SetOutpatientRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除病人门诊信息
    /// </summary>
    /// <param name="request">病人门诊信息主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>删除病人门诊信息任务</returns>
    Task DeleteAsync(KeyOutpatientRequest request, CancellationToken cancellationToken = default);
}
