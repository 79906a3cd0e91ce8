/*
 * Integration tests for the online tenant client. Rows are told apart from other tests' rows by
 * fresh GUID connection ids, and each write is read back through Eventually until it is visible.
 * The last test sets inpatient and outpatient rows for a fresh tenant and checks that the tenant
 * notice counts only that tenant's rows and leaves out deleted ones.
 */
using Rendanix.Model.Request;
using Rendanix.Patient.Client;
using Rendanix.Patient.Request;
using Rendanix.Patient.Response;
using Xunit;
using static Rendanix.Patient.Tests.PatientApp;

namespace Rendanix.Patient.Tests;

/// <summary>
/// Shares the PatientApp fixture with the inpatient tests, whose clients the notice test also uses.
/// </summary>
[Collection(nameof(PatientApp))]
public class OnlineTenantTests(PatientApp app)
{
    private readonly OnlineTenantClient _client = new(app.CreateClient());

    private async Task<OnlineTenantItemResponse> SetAndFindAsync(SetOnlineTenantRequest request)
    {
        Assert.True(await _client.SetAsync(request));
        // The list returns every test's tenants, so the new row is found by its ConnectionId.
        var list = await Eventually(() => _client.GetListAsync(new ListOnlineTenantRequest()), x => x.Any(r => r.ConnectionId == request.ConnectionId));
        return list.Single(x => x.ConnectionId == request.ConnectionId);
    }

    [Fact]
    public async Task Set_ThenGetListAndPage_NewestFirst()
    {
        // The page below has no filter, so these two rows must be the newest in the table. Times
        // far ahead of the other tests' times, one hour apart, put newer before older.
        var time = new DateTime(9000, 1, 1);
        var older = await SetAndFindAsync(new SetOnlineTenantRequest { ConnectionId = Guid.NewGuid().ToString(), TenantId = NewId(), Name = "East", Time = time });
        var newer = await SetAndFindAsync(new SetOnlineTenantRequest { ConnectionId = Guid.NewGuid().ToString(), TenantId = NewId(), Name = "West", Time = time.AddHours(1), Ip = "::1" });

        var got = await _client.GetAsync(new KeyOnlineTenantRequest { Id = newer.Id });
        // The unfiltered list count and the page's TotalCount both cover all rows, so they must be
        // equal.
        var total = (await _client.GetListAsync(new ListOnlineTenantRequest())).Count();
        var page = await _client.PageAsync(new PageOnlineTenantRequest { PageIndex = 1, PageSize = 2 });

        Assert.Equal(("West", newer.TenantId, "::1"), (got.Name, got.TenantId, got.Ip));
        Assert.Equal(total, page.TotalCount);
        Assert.Equal(new[] { newer.Id, older.Id }, page.Items.Select(x => x.Id));
        Assert.Null(await _client.GetAsync(new KeyOnlineTenantRequest { Id = -1 }));
    }

    [Fact]
    public async Task Page_WithEqualTimes_GivesEachRowOnce()
    {
        var connections = Enumerable.Range(0, 12).Select(_ => Guid.NewGuid().ToString()).ToList();
        // Twelve rows share one time. Waiting until all twelve show in the list also gives the
        // total number of rows to page through.
        Assert.True(await _client.SyncAsync(new SyncRequest<SetOnlineTenantRequest> { Items = connections.Select(x => new SetOnlineTenantRequest { ConnectionId = x, Time = new DateTime(5000, 1, 1) }).ToList() }));
        var total = (await Eventually(() => _client.GetListAsync(new ListOnlineTenantRequest()), x => x.Count(r => connections.Contains(r.ConnectionId)) == connections.Count)).Count();

        // Pages of two are read across the whole table. Other tests' rows are then dropped, and
        // the sorted comparison fails if any of these rows is read twice or skipped.
        var paged = await ReadPagesOfTwo(total, index => _client.PageAsync(new PageOnlineTenantRequest { PageIndex = index, PageSize = 2 }));

        Assert.Equal(connections.Order(), paged.Select(x => x.ConnectionId).Where(connections.Contains).Order());
    }

    [Fact]
    public async Task Sync_UpdatesKnownRow_AndAddsNewOne()
    {
        var known = await SetAndFindAsync(new SetOnlineTenantRequest { ConnectionId = Guid.NewGuid().ToString(), Name = "North" });
        var added = Guid.NewGuid().ToString();

        // The known Id must update the existing row, and the item without an Id must add a new
        // one.
        Assert.True(await _client.SyncAsync(new SyncRequest<SetOnlineTenantRequest>
        {
            Items = [new() { Id = known.Id, ConnectionId = known.ConnectionId, Name = "South" }, new() { ConnectionId = added, Name = "Centre" }],
        }));

        var list = await Eventually(() => _client.GetListAsync(new ListOnlineTenantRequest()), x => x.Any(r => r.ConnectionId == added));
        Assert.Equal("South", (await _client.GetAsync(new KeyOnlineTenantRequest { Id = known.Id })).Name);
        // Single shows that the update did not add a second row for that connection.
        Assert.Single(list, x => x.ConnectionId == known.ConnectionId);
    }

    [Fact]
    public async Task Delete_RemovesRow()
    {
        var row = await SetAndFindAsync(new SetOnlineTenantRequest { ConnectionId = Guid.NewGuid().ToString() });
        var key = new KeyOnlineTenantRequest { Id = row.Id };

        Assert.True(await _client.DeleteAsync(key));

        // Waits until Get returns null before checking that the list no longer holds the row.
        await Eventually(() => _client.GetAsync(key), x => x is null);
        Assert.DoesNotContain(await _client.GetListAsync(new ListOnlineTenantRequest()), x => x.Id == row.Id);
    }

    [Fact]
    public async Task Notice_CountsOnlyThatTenantsPatients_AndLeavesDeletedOut()
    {
        // A fresh tenant id keeps other tests' patients out of the counts. One inpatient and one
        // outpatient under other tenants are also set, so the test shows they are left out.
        var tenant = NewId();
        var inpatients = new InpatientClient(app.CreateClient());
        var outpatients = new OutpatientClient(app.CreateClient());
        var kept = NewId();
        var deleted = NewId();
        var outpatient = NewId();
        await inpatients.SetAsync(new SetInpatientRequest { TenantId = tenant, PatientId = kept });
        await inpatients.SetAsync(new SetInpatientRequest { TenantId = tenant, PatientId = deleted });
        await inpatients.SetAsync(new SetInpatientRequest { TenantId = NewId(), PatientId = NewId() });
        await outpatients.SetAsync(new SetOutpatientRequest { TenantId = tenant, PatientId = outpatient });
        await outpatients.SetAsync(new SetOutpatientRequest { TenantId = NewId(), PatientId = NewId() });
        // Both of the tenant's inpatient rows must be readable before one of them can be deleted,
        // because its Id comes from the list.
        var rows = await Eventually(() => inpatients.GetListAsync(new ListInpatientRequest()), x => x.Count(r => r.TenantId == tenant) == 2);
        await inpatients.DeleteAsync(new KeyInpatientRequest { Id = rows.Single(x => x.PatientId == deleted).Id });

        // The kept inpatient counts, the deleted one is left out, and the single outpatient
        // counts, giving InNumber 1 and OutNumber 1. Eventually covers both the delete and the
        // outpatient write.
        var notice = await Eventually(() => _client.GetNoticeAsync(tenant), x => x.InNumber == 1 && x.OutNumber == 1);

        Assert.Equal(new[] { kept }, notice.InPages.Items.Select(x => x.PatientId));
        Assert.Equal(new[] { outpatient }, notice.OutPages.Items.Select(x => x.PatientId));
        // The inpatient page's TotalCount must agree with InNumber.
        Assert.Equal(1, notice.InPages.TotalCount);
    }
}
