// Stand-in for the maker's base library Rendanix.Model, which no package registry serves: the
// marker and field interfaces that the patient service's types carry, with only what it uses.
namespace Rendanix.Model;

/// <summary>
/// 实体标记
/// </summary>
public interface IEntity { }

/// <summary>
/// 请求标记
/// </summary>
public interface IRequest { }

/// <summary>
/// 响应标记
/// </summary>
public interface IResponse { }

/// <summary>
/// 服务标记
/// </summary>
public interface IService { }

/// <summary>
/// 主键Id
/// </summary>
public interface IBaseId
{
    long Id { get; set; }
}

/// <summary>
/// 租户Id
/// </summary>
public interface ITenantId
{
    long TenantId { get; set; }
}

/// <summary>
/// 机构Id
/// </summary>
public interface IOrgId
{
    long OrgId { get; set; }
}

/// <summary>
/// 备注
/// </summary>
public interface IRemark
{
    string Remark { get; set; }
}

/// <summary>
/// 名称
/// </summary>
public interface IName
{
    string Name { get; set; }
}

/// <summary>
/// 护理级别
/// </summary>
public interface INurseLevel
{
    NurseLevel NurseLevel { get; set; }
}

/// <summary>
/// 病情状态
/// </summary>
public interface IPathosisStatus
{
    PathosisStatus PathosisStatus { get; set; }
}

/// <summary>
/// 病人类别
/// </summary>
public interface IPatientType
{
    PatientType PatientType { get; set; }
}
