/*
 * Works like the inpatient service: reads come from the database with soft-deleted rows hidden.
 * Writes are published to CAP under OutpatientSubscriberService.Topic plus the method name, which
 * must match the CapSubscribe name on the subscriber method of the same name. A write call returns
 * the publish result, not the database outcome.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;

namespace Rendanix.Patient.Service;

/// <summary>
/// 病人门诊信息服务：查询读数据库，写入发布到 CAP 由订阅服务完成
/// </summary>
[Description("病人门诊信息服务")]
public class OutpatientService(PatientDbContext db, ICapPublisher publisher) : IOutpatientService
{
    /// <inheritdoc />
    [DisplayName("获取病人门诊信息分页列表")]
    public async Task<IPagedList<OutpatientItemResponse>> PageAsync(PageOutpatientRequest request, CancellationToken cancellationToken = default)
    {
        // Unlike the inpatient page, no day filter applies. All non-deleted rows are paged newest
        // registration first, with Id keeping ties in a fixed order across pages.
        return await db.Outpatients
            .Where(x => !x.IsDeleted)
            .OrderByDescending(x => x.RegistrationTime)
            .ThenByDescending(x => x.Id)
            .ToPagedListAsync<OutpatientResponse, OutpatientItemResponse>(request, cancellationToken);
    }

    /// <inheritdoc />
    [DisplayName("获取病人门诊信息列表")]
    public async Task<IEnumerable<OutpatientItemResponse>> GetListAsync(ListOutpatientRequest request, CancellationToken cancellationToken = default)
    {
        // Loads every non-deleted row without paging and maps them in memory. The request is not
        // used.
        var rows = await db.Outpatients.Where(x => !x.IsDeleted).ToListAsync(cancellationToken);
        return rows.Adapt<List<OutpatientItemResponse>>();
    }

    /// <inheritdoc />
    [DisplayName("获取单条病人门诊信息对象实例")]
    public Task<OutpatientResponse> GetAsync(KeyOutpatientRequest request, CancellationToken cancellationToken = default)
    {
        // Untracked read. Returns null when the id is missing or the row is soft-deleted.
        return db.Outpatients.AsNoTracking().FirstOrDefaultAsync(x => x.Id == request.Id && !x.IsDeleted, cancellationToken);
    }

    /// <inheritdoc />
    [DisplayName("设置病人门诊信息")]
    public Task<bool> SetAsync(SetOutpatientRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(OutpatientSubscriberService.Topic + nameof(SetAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("设置病人门诊信息贫困户类别")]
    public Task<bool> SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(OutpatientSubscriberService.Topic + nameof(SetPatientTypeAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("同步病人门诊信息")]
    public Task<bool> SyncAsync(SyncRequest<SetOutpatientRequest> request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(OutpatientSubscriberService.Topic + nameof(SyncAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("删除病人门诊信息")]
    public Task<bool> DeleteAsync(KeyOutpatientRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(OutpatientSubscriberService.Topic + nameof(DeleteAsync), request, cancellationToken);
}
