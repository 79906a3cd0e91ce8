using Rendanix.Model;
using Rendanix.Model.Request;
using Rendanix.Patient.Client;
using Rendanix.Patient.Request;
using Rendanix.Patient.Response;
using Xunit;
using static Rendanix.Patient.Tests.PatientApp;

namespace Rendanix.Patient.Tests;

[Collection(nameof(PatientApp))]
public class OutpatientTests(PatientApp app)
{
    private readonly OutpatientClient _client = new(app.CreateClient());

    private async Task<OutpatientItemResponse> SetAndFindAsync(SetOutpatientRequest request)
    {
        Assert.True(await _client.SetAsync(request));
        var list = await Eventually(() => _client.GetListAsync(new ListOutpatientRequest()), x => x.Any(r => r.PatientId == request.PatientId));
        return list.Single(x => x.PatientId == request.PatientId);
    }

    [Fact]
    public async Task Set_ThenGetListAndPage_NewestRegistrationFirst()
    {
        var registered = new DateTime(9000, 1, 1);
        var rows = new List<OutpatientItemResponse>();
        foreach (var hour in new[] { 3, 9, 6 })
        {
            rows.Add(await SetAndFindAsync(new SetOutpatientRequest { Id = 888888, PatientId = NewId(), DutyDoctorName = $"Dr {hour}", RegistrationTime = registered.AddHours(hour) }));
        }

        var got = await _client.GetAsync(new KeyOutpatientRequest { Id = rows[1].Id });
        var total = (await _client.GetListAsync(new ListOutpatientRequest())).Count();
        var first = await _client.PageAsync(new PageOutpatientRequest { PageIndex = 1, PageSize = 2 });
        var second = await _client.PageAsync(new PageOutpatientRequest { PageIndex = 2, PageSize = 2 });

        Assert.Equal("Dr 9", got.DutyDoctorName);
        Assert.NotNull(got.CreateTime);
        Assert.DoesNotContain(rows, x => x.Id == 888888);
        Assert.Equal(total, first.TotalCount);
        Assert.Equal(new[] { rows[1].Id, rows[2].Id }, first.Items.Select(x => x.Id));
        Assert.Equal(rows[0].Id, second.Items[0].Id);
    }

    [Fact]
    public async Task Page_WithEqualRegistrationTimes_GivesEachRowOnce()
    {
        var patients = Enumerable.Range(0, 12).Select(_ => NewId()).ToList();
        Assert.True(await _client.SyncAsync(new SyncRequest<SetOutpatientRequest> { Items = patients.Select(x => new SetOutpatientRequest { PatientId = x, RegistrationTime = new DateTime(5000, 1, 1) }).ToList() }));
        var total = (await Eventually(() => _client.GetListAsync(new ListOutpatientRequest()), x => x.Count(r => patients.Contains(r.PatientId)) == patients.Count)).Count();

        var paged = await ReadPagesOfTwo(total, index => _client.PageAsync(new PageOutpatientRequest { PageIndex = index, PageSize = 2 }));

        Assert.Equal(patients.Order(), paged.Select(x => x.PatientId).Where(patients.Contains).Order());
    }

    [Fact]
    public async Task SetPatientType_ChangesOnlyThatValue()
    {
        var row = await SetAndFindAsync(new SetOutpatientRequest { PatientId = NewId(), Diagenose = "flu", PatientType = (PatientType)1 });
        var key = new KeyOutpatientRequest { Id = row.Id };

        Assert.True(await _client.SetPatientTypeAsync(new SetPatientTypeRequest { Id = row.Id, PatientType = (PatientType)2 }));

        var got = await Eventually(() => _client.GetAsync(key), x => x.PatientType == (PatientType)2);
        Assert.Equal("flu", got.Diagenose);
    }

    [Fact]
    public async Task Sync_UpdatesKnownRow_AndAddsNewOne()
    {
        var known = await SetAndFindAsync(new SetOutpatientRequest { PatientId = NewId(), Diagenose = "cold" });
        var added = NewId();

        Assert.True(await _client.SyncAsync(new SyncRequest<SetOutpatientRequest>
        {
            Items = [new() { Id = known.Id, PatientId = known.PatientId, Diagenose = "cough" }, new() { PatientId = added, Diagenose = "fever" }],
        }));

        var list = await Eventually(() => _client.GetListAsync(new ListOutpatientRequest()), x => x.Any(r => r.PatientId == added));
        Assert.Equal("cough", (await _client.GetAsync(new KeyOutpatientRequest { Id = known.Id })).Diagenose);
        Assert.Single(list, x => x.PatientId == known.PatientId);
        Assert.Equal("fever", list.Single(x => x.PatientId == added).Diagenose);
    }

    [Fact]
    public async Task Delete_HidesRowFromGetListAndPage()
    {
        var row = await SetAndFindAsync(new SetOutpatientRequest { PatientId = NewId() });
        var key = new KeyOutpatientRequest { Id = row.Id };

        Assert.True(await _client.DeleteAsync(key));

        await Eventually(() => _client.GetAsync(key), x => x is null);
        Assert.DoesNotContain(await _client.GetListAsync(new ListOutpatientRequest()), x => x.Id == row.Id);
        Assert.DoesNotContain((await _client.PageAsync(new PageOutpatientRequest { PageSize = 1000 })).Items, x => x.Id == row.Id);
    }
}
