/*
 * Integration tests for the inpatient client against the running app. A Set can return true before
 * its row is readable, so each read goes through Eventually together with the condition that shows
 * the write has landed. This test's rows are told apart from other rows by fresh NewId patient ids
 * and, for page filters, by a random admission day.
 */
using Rendanix.Model;
using Rendanix.Model.Request;
using Rendanix.Patient.Client;
using Rendanix.Patient.Request;
using Rendanix.Patient.Response;
using Xunit;
using static Rendanix.Patient.Tests.PatientApp;

namespace Rendanix.Patient.Tests;

/// <summary>
/// The xUnit collection shares one PatientApp fixture with the other classes in it and keeps those
/// classes from running in parallel with each other.
/// </summary>
[Collection(nameof(PatientApp))]
public class InpatientTests(PatientApp app)
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own client over an
    /// HttpClient from the app.
    /// </summary>
    private readonly InpatientClient _client = new(app.CreateClient());

    /// <summary>
    /// The list holds every test's rows, so the new row is found by its PatientId. Single fails if
    /// the write produced two rows.
    /// </summary>
    private async Task<InpatientItemResponse> SetAndFindAsync(SetInpatientRequest request)
    {
        Assert.True(await _client.SetAsync(request));
        var list = await Eventually(() => _client.GetListAsync(new ListInpatientRequest()), x => x.Any(r => r.PatientId == request.PatientId));
        return list.Single(x => x.PatientId == request.PatientId);
    }

    [Fact]
    public async Task Set_ThenGetAndList()
    {
        // Id 777777 matches no row, so the stored row must get an Id made by the database, which
        // is checked below. The second request leaves Id at 0.
        var first = new SetInpatientRequest { Id = 777777, PatientId = NewId(), BedName = "A-01", NurseLevel = (NurseLevel)2, InHospatilTime = new DateTime(2026, 12, 1, 8, 30, 0) };
        var second = new SetInpatientRequest { PatientId = NewId(), BedName = "A-02" };

        var row = await SetAndFindAsync(first);
        await SetAndFindAsync(second);
        var got = await _client.GetAsync(new KeyInpatientRequest { Id = row.Id });

        Assert.NotEqual(first.Id, row.Id);
        Assert.Equal("A-01", got.BedName);
        Assert.Equal((NurseLevel)2, got.NurseLevel);
        Assert.Equal(first.InHospatilTime, got.InHospatilTime);
        Assert.NotNull(got.CreateTime);
        // A missing Id answers with null rather than an error.
        Assert.Null(await _client.GetAsync(new KeyInpatientRequest { Id = -1 }));
    }

    [Fact]
    public async Task Page_KeepsOnlyThatAdmissionDate_NewestFirst_WithTotal()
    {
        // A random day out of 700,000 keeps other runs' rows off this admission date, so the page
        // filter sees only rows set here.
        var date = new DateTime(1000, 1, 1).AddDays(Random.Shared.Next(700_000));
        // Newest first, the admission hours come out as 15, 11, 8, which is ids[1], ids[2],
        // ids[0]. With two rows per page, page 1 holds ids[1] and ids[2], and page 2 holds ids[0].
        var hours = new[] { 8, 15, 11 };
        var ids = new List<long>();
        foreach (var hour in hours)
        {
            ids.Add((await SetAndFindAsync(new SetInpatientRequest { PatientId = NewId(), InHospatilTime = date.AddHours(hour) })).PatientId);
        }
        // The next day and one second before the day both fall outside the filter, so TotalCount
        // must be 3, not 5.
        await SetAndFindAsync(new SetInpatientRequest { PatientId = NewId(), InHospatilTime = date.AddDays(1) });
        await SetAndFindAsync(new SetInpatientRequest { PatientId = NewId(), InHospatilTime = date.AddSeconds(-1) });

        // Page 1 filters with 20:00 on the day and page 2 with midnight. Both must select the same
        // three rows, so the filter works by calendar day.
        var first = await _client.PageAsync(new PageInpatientRequest { InHospatilDate = date.AddHours(20), PageIndex = 1, PageSize = 2 });
        var second = await _client.PageAsync(new PageInpatientRequest { InHospatilDate = date, PageIndex = 2, PageSize = 2 });

        Assert.Equal(3, first.TotalCount);
        Assert.Equal(new[] { ids[1], ids[2] }, first.Items.Select(x => x.PatientId));
        Assert.Equal(new[] { ids[0] }, second.Items.Select(x => x.PatientId));
        Assert.Equal(2, second.PageIndex);
    }

    [Fact]
    public async Task Page_WithEqualAdmissionTimes_GivesEachRowOnce()
    {
        var date = new DateTime(1000, 1, 1).AddDays(Random.Shared.Next(700_000));
        var patients = Enumerable.Range(0, 12).Select(_ => NewId()).ToList();
        // Twelve rows share one admission time, so only a tie-breaking order lets pages of two
        // give each row once. Eventually waits until all 12 rows are counted.
        Assert.True(await _client.SyncAsync(new SyncRequest<SetInpatientRequest> { Items = patients.Select(x => new SetInpatientRequest { PatientId = x, InHospatilTime = date }).ToList() }));
        await Eventually(() => _client.PageAsync(new PageInpatientRequest { InHospatilDate = date }), x => x.TotalCount == patients.Count);

        var paged = await ReadPagesOfTwo(patients.Count, index => _client.PageAsync(new PageInpatientRequest { InHospatilDate = date, PageIndex = index, PageSize = 2 }));

        // Both sides are sorted, so the order across pages does not matter, but a row read twice
        // or skipped changes the sequence.
        Assert.Equal(patients.Order(), paged.Select(x => x.PatientId).Order());
    }

    [Fact]
    public async Task SetOneValue_ChangesOnlyThatValue()
    {
        // All three values start at 1 and BedName at B-07. Each single-value set below must leave
        // the other values unchanged.
        var row = await SetAndFindAsync(new SetInpatientRequest { PatientId = NewId(), BedName = "B-07", NurseLevel = (NurseLevel)1, PathosisStatus = (PathosisStatus)1, PatientType = (PatientType)1 });
        var key = new KeyInpatientRequest { Id = row.Id };

        Assert.True(await _client.SetNurseLevelAsync(new SetNurseLevelRequest { Id = row.Id, NurseLevel = (NurseLevel)3 }));
        var got = await Eventually(() => _client.GetAsync(key), x => x.NurseLevel == (NurseLevel)3);
        Assert.Equal(((PathosisStatus)1, (PatientType)1, "B-07"), (got.PathosisStatus, got.PatientType, got.BedName));

        Assert.True(await _client.SetPathosisStatusAsync(new SetPathosisStatusRequest { Id = row.Id, PathosisStatus = (PathosisStatus)4 }));
        got = await Eventually(() => _client.GetAsync(key), x => x.PathosisStatus == (PathosisStatus)4);
        Assert.Equal(((NurseLevel)3, (PatientType)1), (got.NurseLevel, got.PatientType));

        Assert.True(await _client.SetPatientTypeAsync(new SetPatientTypeRequest { Id = row.Id, PatientType = (PatientType)5 }));
        got = await Eventually(() => _client.GetAsync(key), x => x.PatientType == (PatientType)5);
        Assert.Equal(((NurseLevel)3, (PathosisStatus)4, "B-07"), (got.NurseLevel, got.PathosisStatus, got.BedName));
    }

    [Fact]
    public async Task Sync_UpdatesKnownRow_AndAddsNewOne()
    {
        var known = await SetAndFindAsync(new SetInpatientRequest { PatientId = NewId(), BedName = "C-01" });
        var added = NewId();

        // The first item carries the known Id and must update that row. The second item has no Id
        // and must add a new row.
        Assert.True(await _client.SyncAsync(new SyncRequest<SetInpatientRequest>
        {
            Items = [new() { Id = known.Id, PatientId = known.PatientId, BedName = "C-02" }, new() { PatientId = added, BedName = "C-03" }],
        }));

        var list = await Eventually(() => _client.GetListAsync(new ListInpatientRequest()), x => x.Any(r => r.PatientId == added));
        var updated = await _client.GetAsync(new KeyInpatientRequest { Id = known.Id });
        Assert.Equal("C-02", updated.BedName);
        Assert.NotNull(updated.ModifyTime);
        // Single shows that the update did not also add a second row for the same patient.
        Assert.Single(list, x => x.PatientId == known.PatientId);
        Assert.Equal("C-03", list.Single(x => x.PatientId == added).BedName);
    }

    [Fact]
    public async Task Delete_HidesRowFromGetListAndPage()
    {
        var date = new DateTime(1000, 1, 1).AddDays(Random.Shared.Next(700_000));
        var row = await SetAndFindAsync(new SetInpatientRequest { PatientId = NewId(), InHospatilTime = date });
        var key = new KeyInpatientRequest { Id = row.Id };

        Assert.True(await _client.DeleteAsync(key));

        // Eventually waits until Get returns null before the list and page checks. The random day
        // then makes a TotalCount of 0 depend only on the deleted row.
        await Eventually(() => _client.GetAsync(key), x => x is null);
        Assert.DoesNotContain(await _client.GetListAsync(new ListInpatientRequest()), x => x.Id == row.Id);
        Assert.Equal(0, (await _client.PageAsync(new PageInpatientRequest { InHospatilDate = date })).TotalCount);
    }
}
