/*
 * Applies outpatient messages from CAP to the database, using a fresh context from the factory for
 * each handler. Set and Sync upsert rows through SetRowAsync and save once, stamping CreateTime on
 * new rows and ModifyTime on existing ones. SetPatientType and Delete issue one UPDATE directly,
 * without timestamps. Delete only sets IsDeleted, so the row stays in the table and the reads hide
 * it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace Rendanix.Patient.Service;

/// <summary>
/// 病人门诊信息订阅服务：把 CAP 消息写入数据库
/// </summary>
[Description("病人门诊信息订阅服务")]
public class OutpatientSubscriberService(IDbContextFactory<PatientDbContext> factory) : IOutpatientSubscriberService
{
    /// <summary>
    /// 主题前缀，后接方法名
    /// </summary>
    public const string Topic = nameof(TableNames.Outpatient) + ".";

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SetAsync))]
    public async Task SetAsync(SetOutpatientRequest request, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        await SetRowAsync(db, request, cancellationToken);
        // The row staged by SetRowAsync is written only here.
        await db.SaveChangesAsync(cancellationToken);
    }

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SetPatientTypeAsync))]
    public Task SetPatientTypeAsync(SetPatientTypeRequest request, CancellationToken cancellationToken = default)
        => UpdateAsync(request.Id, s => s.SetProperty(x => x.PatientType, request.PatientType), cancellationToken);

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SyncAsync))]
    public async Task SyncAsync(SyncRequest<SetOutpatientRequest> request, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Every item shares one context and the single save below. One failing row therefore keeps
        // the batch from being saved, and an empty list writes nothing.
        foreach (var item in request.Items)
        {
            await SetRowAsync(db, item, cancellationToken);
        }
        await db.SaveChangesAsync(cancellationToken);
    }

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(DeleteAsync))]
    public Task DeleteAsync(KeyOutpatientRequest request, CancellationToken cancellationToken = default)
        => UpdateAsync(request.Id, s => s.SetProperty(x => x.IsDeleted, true), cancellationToken);

    private static async Task SetRowAsync(PatientDbContext db, SetOutpatientRequest request, CancellationToken cancellationToken)
    {
        var row = await db.Outpatients.SetAsync(request, cancellationToken);
        // Added means the row is new and gets CreateTime. Any other tracked state gets ModifyTime,
        // using the server's local time.
        if (db.Entry(row).State == EntityState.Added) row.CreateTime = DateTime.Now;
        else row.ModifyTime = DateTime.Now;
    }

    private async Task UpdateAsync(long id, Action<UpdateSettersBuilder<OutpatientResponse>> setters, CancellationToken cancellationToken)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Executes immediately, without SaveChanges. An unknown id updates zero rows silently, and
        // soft-deleted rows are not excluded.
        await db.Outpatients.Where(x => x.Id == id).ExecuteUpdateAsync(setters, cancellationToken);
    }
}
