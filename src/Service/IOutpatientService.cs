using Rendanix.Model.Request;
using Rendanix.Model.Response;

namespace Rendanix.Patient.Service;

/// <summary>
/// 病人门诊信息服务接口
/// </summary>
[Description("病人门诊信息服务接口")]
public interface IOutpatientService : IService
{
    /// <summary>
    /// 获取病人门诊信息分页列表
    /// </summary>
    /// <param name="request">查询病人门诊信息分页数据请求参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>病人门诊信息列表</returns>
    [DisplayName("获取病人门诊信息分页列表")]
    Task<IPagedList<OutpatientItemResponse>> PageAsync(PageOutpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取病人门诊信息列表
    /// </summary>
    /// <param name="request">查询病人门诊信息列表数据请求参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>病人门诊信息列表</returns>
    [DisplayName("获取病人门诊信息列表")]
    Task<IEnumerable<OutpatientItemResponse>> GetListAsync(ListOutpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取病人门诊信息
    /// </summary>
    /// <param name="request">病人门诊信息主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>病人门诊信息</returns>
    [DisplayName("获取单条病人门诊信息对象实例")]
    Task<OutpatientResponse> GetAsync(KeyOutpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人门诊信息
    /// </summary>
    /// <param name="request">设置病人门诊信息请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置病人门诊信息任务</returns>
    [DisplayName("设置病人门诊信息")]
    Task<bool> SetAsync(SetOutpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人门诊信息贫困户类别
    /// </summary>
    /// <param name="request">设置贫困户类别请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置贫困户类别任务</returns>
    [DisplayName("设置病人门诊信息贫困户类别")]
    Task<bool> SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步病人门诊信息
    /// </summary>
    /// <param name="request">同步病人门诊信息</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>同步病人门诊信息任务</returns>
    [DisplayName("同步病人门诊信息")]
    Task<bool> SyncAsync(SyncRequest<SetOutpatientRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除病人门诊信息
    /// </summary>
    /// <param name="request">病人门诊信息主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>删除病人门诊信息任务</returns>
    [DisplayName("删除病人门诊信息")]
    Task<bool> DeleteAsync(KeyOutpatientRequest request, CancellationToken cancellationToken = default);
}
