using Rendanix.Patient.Request;
using Furion.DependencyInjection;

namespace Rendanix.Patient.Service;

/// <summary>
/// 病人住院信息订阅服务接口
/// </summary>
[Description("病人住院信息订阅服务接口")]
public interface IInpatientSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
{
    /// <summary>
    /// 设置病人住院信息
    /// </summary>
    /// <param name="request">设置病人住院信息请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置病人住院信息任务</returns>
    Task SetAsync(SetInpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人住院信息护理级别
    /// </summary>
    /// <param name="request">设置护理级别请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置护理级别任务</returns>
    Task SetNurseLevelAsync(SetNurseLevelRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人住院信息病情状态
    /// </summary>
    /// <param name="request">设置病情状态请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置病情状态任务</returns>
    Task SetPathosisStatusAsync(SetPathosisStatusRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人住院信息贫困户类别
    /// </summary>
    /// <param name="request">设置贫困户类别请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置贫困户类别任务</returns>
    Task SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步病人住院信息
    /// </summary>
    /// <param name="request">同步病人住院信息</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>同步病人住院信息任务</returns>
    Task SyncAsync(SyncRequest<SetInpatientRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除病人住院信息
    /// </summary>
    /// <param name="request">病人住院信息主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>删除病人住院信息任务</returns>
    Task DeleteAsync(KeyInpatientRequest request, CancellationToken cancellationToken = default);
}
