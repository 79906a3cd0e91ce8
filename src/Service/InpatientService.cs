/*
 * Reads inpatient rows straight from the database and turns each write into a CAP message for
 * InpatientSubscriberService. The topic is Topic plus the method name, for example "Inpatient." +
 * "SetAsync". This matches the CapSubscribe name on the subscriber method of the same name, so
 * renaming a method on only one side stops it reaching its handler. All reads hide soft-deleted
 * rows.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;

namespace Rendanix.Patient.Service;

/// <summary>
/// 病人住院信息服务：查询读数据库，写入发布到 CAP 由订阅服务完成
/// </summary>
[Description("病人住院信息服务")]
public class InpatientService(PatientDbContext db, ICapPublisher publisher) : IInpatientService
{
    /// <inheritdoc />
    [DisplayName("获取病人住院信息分页列表")]
    public async Task<IPagedList<InpatientItemResponse>> PageAsync(PageInpatientRequest request, CancellationToken cancellationToken = default)
    {
        // A page covers one calendar day. The time part is dropped, so a request at day D 15:30
        // selects D 00:00 up to, but not including, D+1 00:00.
        var date = request.InHospatilDate.Date;
        // Ordering by Id after the admission time keeps rows with equal times in a fixed order, so
        // pages neither overlap nor skip rows.
        return await db.Inpatients
            .Where(x => !x.IsDeleted && x.InHospatilTime >= date && x.InHospatilTime < date.AddDays(1))
            .OrderByDescending(x => x.InHospatilTime)
            .ThenByDescending(x => x.Id)
            .ToPagedListAsync<InpatientResponse, InpatientItemResponse>(request, cancellationToken);
    }

    /// <inheritdoc />
    [DisplayName("获取病人住院信息列表")]
    public async Task<IEnumerable<InpatientItemResponse>> GetListAsync(ListInpatientRequest request, CancellationToken cancellationToken = default)
    {
        // Loads every non-deleted row without paging and maps them with Mapster in memory. The
        // request itself is not used.
        var rows = await db.Inpatients.Where(x => !x.IsDeleted).ToListAsync(cancellationToken);
        return rows.Adapt<List<InpatientItemResponse>>();
    }

    /// <inheritdoc />
    [DisplayName("获取单条病人住院信息对象实例")]
    public Task<InpatientResponse> GetAsync(KeyInpatientRequest request, CancellationToken cancellationToken = default)
    {
        // Untracked read. Returns null when the id is missing or the row is soft-deleted.
        return db.Inpatients.AsNoTracking().FirstOrDefaultAsync(x => x.Id == request.Id && !x.IsDeleted, cancellationToken);
    }

    /// <inheritdoc />
    [DisplayName("设置病人住院信息")]
    public Task<bool> SetAsync(SetInpatientRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(InpatientSubscriberService.Topic + nameof(SetAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("设置病人住院信息护理级别")]
    public Task<bool> SetNurseLevelAsync(SetNurseLevelRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(InpatientSubscriberService.Topic + nameof(SetNurseLevelAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("设置病人住院信息病情状态")]
    public Task<bool> SetPathosisStatusAsync(SetPathosisStatusRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(InpatientSubscriberService.Topic + nameof(SetPathosisStatusAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("设置病人住院信息贫困户类别")]
    public Task<bool> SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(InpatientSubscriberService.Topic + nameof(SetPatientTypeAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("同步病人住院信息")]
    public Task<bool> SyncAsync(SyncRequest<SetInpatientRequest> request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(InpatientSubscriberService.Topic + nameof(SyncAsync), request, cancellationToken);

    /// <inheritdoc />
    [DisplayName("删除病人住院信息")]
    public Task<bool> DeleteAsync(KeyInpatientRequest request, CancellationToken cancellationToken = default)
        => publisher.PublishRequestAsync(InpatientSubscriberService.Topic + nameof(DeleteAsync), request, cancellationToken);
}
