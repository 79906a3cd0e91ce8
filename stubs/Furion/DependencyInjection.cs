// Stand-in for Furion's dependency-injection markers (Furion is not served here). They only mark
// a service's lifetime; Program.cs registers the marked services itself.
namespace Furion.DependencyInjection;

/// <summary>
/// 单例服务标记
/// </summary>
public interface ISingleton { }

/// <summary>
/// 私有依赖标记
/// </summary>
public interface IPrivateDependency { }
