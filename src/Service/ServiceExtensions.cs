/*
 * Shared service helpers. They page a query into a PagedList, publish a request to a CAP topic so
 * that a subscriber does the write, and upsert a row by its key. The publish helper returns true
 * as soon as CAP takes the message, so true means the request was accepted, not that it was
 * stored.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;

namespace Rendanix.Patient.Service;

/// <summary>
/// 查询与写入的共用扩展
/// </summary>
public static class ServiceExtensions
{
    /// <summary>
    /// 取一页数据并复制为项类型，带总条数
    /// </summary>
    public static async Task<PagedList<TItem>> ToPagedListAsync<TRow, TItem>(this IQueryable<TRow> query, PageRequest request, CancellationToken cancellationToken = default)
    {
        // With PageIndex 2 and PageSize 20, this skips 20 rows and takes rows 21 to 40. TotalCount
        // comes from a second query over the whole filtered set, not just this page.
        var rows = await query.Skip((request.PageIndex - 1) * request.PageSize).Take(request.PageSize).ToListAsync(cancellationToken);
        return new PagedList<TItem>
        {
            Items = rows.Adapt<List<TItem>>(),
            PageIndex = request.PageIndex,
            PageSize = request.PageSize,
            TotalCount = await query.CountAsync(cancellationToken),
        };
    }

    /// <summary>
    /// 把请求发布到 CAP 主题，由订阅服务写入数据库
    /// </summary>
    public static async Task<bool> PublishRequestAsync<T>(this ICapPublisher publisher, string topic, T request, CancellationToken cancellationToken = default)
    {
        await publisher.PublishAsync(topic, request, cancellationToken: cancellationToken);
        return true;
    }

    /// <summary>
    /// 有该Id的行则更新，否则新增一行，由数据库编号
    /// </summary>
    public static async Task<TRow> SetAsync<TRequest, TRow>(this DbSet<TRow> rows, TRequest request, CancellationToken cancellationToken = default)
        where TRequest : IBaseId
        where TRow : class
    {
        var row = await rows.FindAsync([request.Id], cancellationToken);
        // The found row is tracked, so copying the request onto it becomes an update when the
        // caller saves.
        if (row is not null) return request.Adapt(row);

        // An Id that matches no row, such as 777777, is set to 0 so the database numbers the new
        // row. This changes the request object in place.
        request.Id = 0;
        return rows.Add(request.Adapt<TRow>()).Entity;
    }
}
