// Stand-in for the maker's base library Rendanix.Model, which no package registry serves: the
// request types that the patient service takes.
namespace Rendanix.Model.Request;

/// <summary>
/// 分页请求
/// </summary>
public class PageRequest : IRequest
{
    /// <summary>
    /// 页码，从1开始
    /// </summary>
    public virtual int PageIndex { get; set; } = 1;

    /// <summary>
    /// 每页条数
    /// </summary>
    public virtual int PageSize { get; set; } = 20;
}

/// <summary>
/// 批量同步请求
/// </summary>
/// <typeparam name="T">同步项类型</typeparam>
public class SyncRequest<T> : IRequest
{
    /// <summary>
    /// 同步项
    /// </summary>
    public virtual List<T> Items { get; set; } = new();
}

/// <summary>
/// 设置护理级别请求
/// </summary>
public class SetNurseLevelRequest : IRequest, IBaseId, INurseLevel
{
    /// <summary>
    /// 主键Id
    /// </summary>
    public virtual long Id { get; set; }

    /// <summary>
    /// 护理级别
    /// </summary>
    public virtual NurseLevel NurseLevel { get; set; }
}

/// <summary>
/// 设置病情状态请求
/// </summary>
public class SetPathosisStatusRequest : IRequest, IBaseId, IPathosisStatus
{
    /// <summary>
    /// 主键Id
    /// </summary>
    public virtual long Id { get; set; }

    /// <summary>
    /// 病情状态
    /// </summary>
    public virtual PathosisStatus PathosisStatus { get; set; }
}

/// <summary>
/// 设置病人类别请求
/// </summary>
public class SetPatientTypeRequest : IRequest, IBaseId, IPatientType
{
    /// <summary>
    /// 主键Id
    /// </summary>
    public virtual long Id { get; set; }

    /// <summary>
    /// 病人类别
    /// </summary>
    public virtual PatientType PatientType { get; set; }
}
