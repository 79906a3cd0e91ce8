// Stand-in for the maker's base library Rendanix.Model, which no package registry serves: its
// enumerations, enumeration base class and the small types that the responses carry. The enums
// name no members because nothing in the patient service names one; they carry the stored number.
namespace Rendanix.Model;

/// <summary>
/// 护理级别
/// </summary>
public enum NurseLevel { }

/// <summary>
/// 病情状态
/// </summary>
public enum PathosisStatus { }

/// <summary>
/// 病人类别（贫困户类别）
/// </summary>
public enum PatientType { }

/// <summary>
/// 枚举类基类
/// </summary>
public abstract class Enum
{
    /// <summary>
    /// 以名称与文本构造枚举值
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="text">文本</param>
    protected Enum(string name, string text) { }
}

/// <summary>
/// 简单人员信息
/// </summary>
public class SimplePersonnel { }

/// <summary>
/// 选项
/// </summary>
public class OptionItem { }

/// <summary>
/// 设置客户端接口
/// </summary>
/// <typeparam name="T">设置请求类型</typeparam>
public interface ISetClient<T>
{
    /// <summary>
    /// 设置
    /// </summary>
    Task<bool> SetAsync(T request, CancellationToken cancellationToken = default);
}
