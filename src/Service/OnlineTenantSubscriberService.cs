/*
 * Applies online-tenant messages from CAP to the database, with each handler using its own context
 * from the factory. After a single set or a delete, it broadcasts the change, with the full
 * current tenant list, to every hub connection. Sync writes its batch without any broadcast.
 */
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Rendanix.Patient.Hub;

namespace Rendanix.Patient.Service;

/// <summary>
/// 在线租户订阅服务：把 CAP 消息写入数据库，设置与删除后通知所有连接
/// </summary>
[Description("在线租户订阅服务")]
public class OnlineTenantSubscriberService(IDbContextFactory<PatientDbContext> factory, IHubContext<PatientHub, IPatientHub> hub) : IOnlineTenantSubscriberService
{
    /// <summary>
    /// 主题前缀，后接方法名
    /// </summary>
    public const string Topic = nameof(TableNames.OnlineTenant) + ".";

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SetAsync))]
    public async Task SetAsync(SetOnlineTenantRequest request, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        await db.OnlineTenants.SetAsync(request, cancellationToken);
        await db.SaveChangesAsync(cancellationToken);
        // Runs after the save, so the broadcast list already contains the new or updated row.
        await NotifyAsync(db, request.Name, true, cancellationToken);
    }

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(SyncAsync))]
    public async Task SyncAsync(SyncRequest<SetOnlineTenantRequest> request, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        foreach (var item in request.Items)
        {
            await db.OnlineTenants.SetAsync(item, cancellationToken);
        }
        // One save for the whole batch. No connection is notified of synced rows.
        await db.SaveChangesAsync(cancellationToken);
    }

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(DeleteAsync))]
    public async Task DeleteAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Hard delete by key. If the row is already gone, as with a repeated delete message,
        // nothing is saved or broadcast.
        var row = await db.OnlineTenants.FindAsync([request.Id], cancellationToken);
        if (row is not null)
        {
            db.OnlineTenants.Remove(row);
            await db.SaveChangesAsync(cancellationToken);
            // The name comes from the row loaded before removal, so it is still available after
            // the delete.
            await NotifyAsync(db, row.Name, false, cancellationToken);
        }
    }

    private async Task NotifyAsync(PatientDbContext db, string name, bool isOnline, CancellationToken cancellationToken)
    {
        // Goes to all connections, not just the tenant's. The list is re-read untracked after the
        // save, so a removed row is absent.
        await hub.Clients.All.OnlineAsync(new ChangeOnlineTenantResponse
        {
            Name = name,
            IsOnline = isOnline,
            Tenants = await db.OnlineTenants.AsNoTracking().ToListAsync(cancellationToken),
        }, cancellationToken);
    }
}
