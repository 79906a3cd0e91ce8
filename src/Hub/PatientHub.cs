/*
 * Tracks which tenants are connected over SignalR. On connect it records the tenant named in the
 * query string and pushes that tenant's patient notice to the caller. On disconnect it removes the
 * record that matches the connection id. Both the record and its removal go through
 * IOnlineTenantService, whose writes are published to CAP and applied later by the subscriber,
 * which then broadcasts the change to every connection.
 */
using Microsoft.AspNetCore.SignalR;
using Rendanix.Patient.Service;
using UAParser;

namespace Rendanix.Patient.Hub;

/// <summary>
/// 病人集线器：租户连接即上线并收到病人提醒，断开即下线
/// </summary>
[Description("病人集线器")]
public class PatientHub(IOnlineTenantService onlineTenantService) : Hub<IPatientHub>
{
    /// <summary>
    /// Being static, one parser instance serves every connection.
    /// </summary>
    private static readonly Parser UserAgentParser = Parser.GetDefault();

    /// <summary>
    /// 记录在线租户（租户Id与名称取自查询串），并向连接者发送其病人提醒
    /// </summary>
    public override async Task OnConnectedAsync()
    {
        var http = Context.GetHttpContext();
        // If tenantId is missing, a null string is converted and the result is 0. A non-numeric
        // value throws and fails the connect.
        var tenantId = Convert.ToInt64((string)http.Request.Query["tenantId"]);
        var client = UserAgentParser.Parse(http.Request.Headers.UserAgent.ToString());
        await onlineTenantService.SetAsync(new SetOnlineTenantRequest
        {
            ConnectionId = Context.ConnectionId,
            TenantId = tenantId,
            Name = http.Request.Query["name"],
            Time = DateTime.Now,
            Ip = http.Connection.RemoteIpAddress?.ToString(),
            Browser = client.UA.ToString(),
            Os = client.OS.ToString(),
        });
        // The notice is read from the database directly, so it does not wait for the online record
        // above to be written.
        await Clients.Caller.NoticeAsync(await onlineTenantService.GetNoticeAsync(tenantId));
        await base.OnConnectedAsync();
    }

    /// <summary>
    /// 删除该连接的在线租户
    /// </summary>
    public override async Task OnDisconnectedAsync(Exception exception)
    {
        // Loads every online tenant and matches the connection id in memory. If the record from
        // connect has not been written yet, nothing matches and nothing is deleted.
        var tenants = await onlineTenantService.GetListAsync(new ListOnlineTenantRequest());
        var row = tenants.FirstOrDefault(x => x.ConnectionId == Context.ConnectionId);
        if (row is not null)
        {
            await onlineTenantService.DeleteAsync(new KeyOnlineTenantRequest { Id = row.Id });
        }
        await base.OnDisconnectedAsync(exception);
    }
}
