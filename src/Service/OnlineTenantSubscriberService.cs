using Microsoft.EntityFrameworkCore;

namespace Rendanix.Patient.Service;

/// <summary>
/// 在线租户订阅服务：把 CAP 消息写入数据库
/// </summary>
[Description("在线租户订阅服务")]
public class OnlineTenantSubscriberService(IDbContextFactory<PatientDbContext> factory) : IOnlineTenantSubscriberService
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
        await db.SaveChangesAsync(cancellationToken);
    }

    /// <inheritdoc />
    [CapSubscribe(Topic + nameof(DeleteAsync))]
    public async Task DeleteAsync(KeyOnlineTenantRequest request, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        await db.OnlineTenants.Where(x => x.Id == request.Id).ExecuteDeleteAsync(cancellationToken);
    }
}
