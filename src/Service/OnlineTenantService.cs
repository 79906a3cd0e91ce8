/*
 * Serves online-tenant reads and the per-tenant patient notice from the database. Online-tenant
 * writes are published to CAP for OnlineTenantSubscriberService, using Topic plus the method name
 * as the subscriber does. Online-tenant queries have no soft-delete filter, because the subscriber
 * removes rows outright.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;

namespace Rendanix.Patient.Service;

/// <summary>
/// 在线租户服务：查询读数据库，写入发布到 CAP 由订阅服务完成
/// </summary>
[Description("在线租户服务")]
public class OnlineTenantService(PatientDbContext db, ICapPublisher publisher) : IOnlineTenantService
{
    /// <summary>
    /// 租户的病人提醒：未删除的住院与门诊病人，各取第一页，并带总数
    /// </summary>
    public async Task<PatientNoticeRequest> GetNoticeAsync(long tenantId, CancellationToken cancellationToken = default)
    {
        // Both queries use a default PageRequest, so the notice holds only the first page, while
        // TotalCount counts every matching row. For example, 37 admitted patients give InNumber
        // 37, but InPages holds only the first page's rows.
        var inPages = await db.Inpatients
            .Where(x => x.TenantId == tenantId && !x.IsDeleted)
            .OrderByDescending(x => x.InHospatilTime)
            .ToPagedListAsync<InpatientResponse, InpatientItemResponse>(new PageRequest(), cancellationToken);
        var outPages = await db.Outpatients
            .Where(x => x.TenantId == tenantId && !x.IsDeleted)
            .OrderByDescending(x => x.RegistrationTime)
            .ToPagedListAsync<OutpatientResponse, OutpatientItemResponse>(new PageRequest(), cancellationToken);
        return new PatientNoticeRequest
        {
            InNumber = inPages.TotalCount,
            OutNumber = outPages.TotalCount,
            InPages = inPages,
            OutPages = outPages,
        };
    }

    /// <inheritdoc />
    [DisplayName("获取在线租户分页列表")]
    public async Task<IPagedList<OnlineTenantItemResponse>> PageAsync(PageOnlineTenantRequest request, CancellationToken cancellationToken = default)
    {
        // Newest connection first, with Id breaking ties so pages stay stable.
        return await db.OnlineTenants
            .OrderByDescending(x => x.Time)
            .ThenByDescending(x => x.Id)
            .ToPagedListAsync<OnlineTenant, OnlineTenantItemResponse>(request, cancellationToken);
    }

    /// <inheritdoc />
    [DisplayName("获取在线租户列表")]
    public async Task<IEnumerable<OnlineTenantItemResponse>> GetListAsync(ListOnlineTenantRequest request, CancellationToken cancellationToken = default)
    {
        // Returns all rows. The request is not used.
        var rows = await db.OnlineTenants.ToListAsync(cancellationToken);
        return rows.Adapt<List<OnlineTenantItemResponse>>();
    }

    /// <inheritdoc />
    [DisplayName("获取单条在线租户对象实例")]
    public async Task<OnlineTenantResponse> GetAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default)
    {
        // Tracked query, mapped to the response type. Returns null when no row has the id.
        var row = await db.OnlineTenants.FirstOrDefaultAsync(x => x.Id == request.Id, cancellationToken);
        return row?.Adapt<OnlineTenantResponse>();
    }

    /// <inheritdoc />
    [DisplayName("设置在线租户")]
    public Task<bool> SetAsync(SetOnlineTenantRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(OnlineTenantSubscriberService.Topic + nameof(SetAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("同步在线租户")]
    public Task<bool> SyncAsync(SyncRequest<SetOnlineTenantRequest> request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(OnlineTenantSubscriberService.Topic + nameof(SyncAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("删除在线租户")]
    public Task<bool> DeleteAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(OnlineTenantSubscriberService.Topic + nameof(DeleteAsync), request, cancellationToken);
}
