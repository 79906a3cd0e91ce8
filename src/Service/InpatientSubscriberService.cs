/*
 * Applies inpatient messages from CAP to the database, with each handler opening its own context
 * from the factory. Set and Sync upsert through SetRowAsync and save once, stamping CreateTime or
 * ModifyTime. Field changes and Delete run a single UPDATE through ExecuteUpdateAsync, which skips
 * change tracking and sets no timestamp. Delete is soft: it only sets IsDeleted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace Rendanix.Patient.Service;

/// <summary>
/// 病人住院信息订阅服务：把 CAP 消息写入数据库
/// </summary>
[Description("病人住院信息订阅服务")]
public class InpatientSubscriberService(IDbContextFactory<PatientDbContext> factory) : IInpatientSubscriberService
{
    /// <summary>
    /// 主题前缀，后接方法名
    /// </summary>
    public const string Topic = nameof(TableNames.Inpatient) + ".";

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SetAsync))]
    public async Task SetAsync(SetInpatientRequest request, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        await SetRowAsync(db, request, cancellationToken);
        // Nothing reaches the database until this save, because SetRowAsync only stages the row.
        await db.SaveChangesAsync(cancellationToken);
    }

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SetNurseLevelAsync))]
    public Task SetNurseLevelAsync(SetNurseLevelRequest request, CancellationToken cancellationToken = default)
        => UpdateAsync(request.Id, s => s.SetProperty(x => x.NurseLevel, request.NurseLevel), cancellationToken);

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SetPathosisStatusAsync))]
    public Task SetPathosisStatusAsync(SetPathosisStatusRequest request, CancellationToken cancellationToken = default)
        => UpdateAsync(request.Id, s => s.SetProperty(x => x.PathosisStatus, request.PathosisStatus), cancellationToken);

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SetPatientTypeAsync))]
    public Task SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default)
        => UpdateAsync(request.Id, s => s.SetProperty(x => x.PatientType, request.PatientType), cancellationToken);

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SyncAsync))]
    public async Task SyncAsync(SyncRequest<SetInpatientRequest> request, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // All items are staged in one context and written by the single save below. A failing item
        // therefore keeps the whole batch from being saved, and an empty list saves nothing.
        foreach (var item in request.Items)
        {
            await SetRowAsync(db, item, cancellationToken);
        }
        await db.SaveChangesAsync(cancellationToken);
    }

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(DeleteAsync))]
    public Task DeleteAsync(KeyInpatientRequest request, CancellationToken cancellationToken = default)
        => UpdateAsync(request.Id, s => s.SetProperty(x => x.IsDeleted, true), cancellationToken);

    private static async Task SetRowAsync(PatientDbContext db, SetInpatientRequest request, CancellationToken cancellationToken)
    {
        // The tracked state of the returned row tells a new row from an existing one: Added gets
        // CreateTime, and any other state gets ModifyTime.
        var row = await db.Inpatients.SetAsync(request, cancellationToken);
        if (db.Entry(row).State == EntityState.Added) row.CreateTime = DateTime.Now;
        else row.ModifyTime = DateTime.Now;
    }

    private async Task UpdateAsync(long id, Action<UpdateSettersBuilder<InpatientResponse>> setters, CancellationToken cancellationToken)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Runs at once as one UPDATE, without SaveChanges. An unknown id changes zero rows without
        // error, and the filter does not skip soft-deleted rows.
        await db.Inpatients.Where(x => x.Id == id).ExecuteUpdateAsync(setters, cancellationToken);
    }
}
