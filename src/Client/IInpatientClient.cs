namespace Rendanix.Patient.Client;

/// <summary>
/// 病人住院信息访问客户端接口
/// </summary>
[Description("病人住院信息访问客户端类")]
public interface IInpatientClient : ISetClient<SetInpatientRequest>
{
    /// <summary>
    /// 获取病人住院信息分页列表
    /// </summary>
    /// <param name="request">查询病人住院信息分页数据请求参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>病人住院信息列表</returns>
    [DisplayName("获取病人住院信息分页列表")]
    Task<IPagedList<InpatientItemResponse>> PageAsync(PageInpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取病人住院信息列表
    /// </summary>
    /// <param name="request">查询病人住院信息列表数据请求参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>病人住院信息列表</returns>
    [DisplayName("获取病人住院信息列表")]
    Task<IEnumerable<InpatientItemResponse>> GetListAsync(ListInpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取病人住院信息
    /// </summary>
    /// <param name="request">病人住院信息主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>病人住院信息</returns>
    [DisplayName("获取单条病人住院信息对象实例")]
    Task<InpatientResponse> GetAsync(KeyInpatientRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人住院信息护理级别
    /// </summary>
    /// <param name="request">设置护理级别请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置护理级别任务</returns>
    [DisplayName("设置病人住院信息护理级别")]
    Task<bool> SetNurseLevelAsync(SetNurseLevelRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人住院信息病情状态
    /// </summary>
    /// <param name="request">设置病情状态请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置病情状态任务</returns>
    [DisplayName("设置病人住院信息病情状态")]
    Task<bool> SetPathosisStatusAsync(SetPathosisStatusRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置病人住院信息贫困户类别
    /// </summary>
    /// <param name="request">设置贫困户类别请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>设置贫困户类别任务</returns>
    [DisplayName("设置病人住院信息贫困户类别")]
    Task<bool> SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步病人住院信息
    /// </summary>
    /// <param name="request">同步病人住院信息</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>同步病人住院信息任务</returns>
    Task<bool> SyncAsync(SyncRequest<SetInpatientRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除病人住院信息
    /// </summary>
    /// <param name="request">病人住院信息主键查询参数</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    /// <returns>删除病人住院信息任务</returns>
    [DisplayName("删除病人住院信息")]
    Task<bool> DeleteAsync(KeyInpatientRequest request, CancellationToken cancellationToken = default);
}
