using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Rendanix.Model.Response;
using Xunit;

namespace Rendanix.Patient.Tests;

/// <summary>
/// The back end on a test server, with a database of its own whose rows are cleared at start.
/// Tests use values of their own (random patient and tenant ids, dates), so that one test's rows
/// do not disturb another's.
/// </summary>
public class PatientApp : WebApplicationFactory<Program>
{
    public PatientApp()
    {
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<PatientDbContext>();
        db.Inpatients.ExecuteDelete();
        db.Outpatients.ExecuteDelete();
        db.OnlineTenants.ExecuteDelete();
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Patient", "Host=127.0.0.1;Port=5432;Database=patient_test;Username=postgres;Password=postgres");
    }

    public static long NewId() => Random.Shared.NextInt64(1, long.MaxValue);

    /// <summary>
    /// Reads the pages of two rows that hold total rows, and joins their items.
    /// </summary>
    public static async Task<List<T>> ReadPagesOfTwo<T>(int total, Func<int, Task<IPagedList<T>>> page)
    {
        var items = new List<T>();
        for (var index = 1; (index - 1) * 2 < total; index++)
        {
            items.AddRange((await page(index)).Items);
        }
        return items;
    }

    /// <summary>
    /// Subscribers write some milliseconds after the publishing call returns: reads until done.
    /// </summary>
    public static async Task<T> Eventually<T>(Func<Task<T>> read, Func<T, bool> done)
    {
        var value = await read();
        for (var i = 0; i < 100 && !done(value); i++)
        {
            await Task.Delay(100);
            value = await read();
        }
        Assert.True(done(value), "the write did not arrive");
        return value;
    }
}

[CollectionDefinition(nameof(PatientApp))]
public class PatientAppCollection : ICollectionFixture<PatientApp> { }
