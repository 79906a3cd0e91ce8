// Stand-in for the maker's base library Rendanix.Model, which no package registry serves: the
// paged list that the page queries answer with.
namespace Rendanix.Model.Response;

/// <summary>
/// 分页列表接口
/// </summary>
/// <typeparam name="T">项类型</typeparam>
public interface IPagedList<T>
{
    /// <summary>
    /// 当前页的项
    /// </summary>
    IList<T> Items { get; }

    /// <summary>
    /// 页码，从1开始
    /// </summary>
    int PageIndex { get; }

    /// <summary>
    /// 每页条数
    /// </summary>
    int PageSize { get; }

    /// <summary>
    /// 总条数
    /// </summary>
    int TotalCount { get; }
}

/// <summary>
/// 分页列表
/// </summary>
/// <typeparam name="T">项类型</typeparam>
public class PagedList<T> : IPagedList<T>
{
    /// <inheritdoc />
    public IList<T> Items { get; set; } = new List<T>();

    /// <inheritdoc />
    public int PageIndex { get; set; }

    /// <inheritdoc />
    public int PageSize { get; set; }

    /// <inheritdoc />
    public int TotalCount { get; set; }
}
