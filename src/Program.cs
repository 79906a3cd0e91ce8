using CapInMemoryQueue;
using DotNetCore.CAP.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Rendanix.Patient;
using Rendanix.Patient.Service;

// Npgsql takes the DateTime values that JSON gives (Kind Unspecified) for timestamp with time zone.
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

var builder = WebApplication.CreateBuilder(args);
var connectionString = builder.Configuration.GetConnectionString("Patient");

builder.Services.AddDbContextFactory<PatientDbContext>(options => options.UseNpgsql(connectionString));
builder.Services.AddCap(options =>
{
    options.UsePostgreSql(connectionString);
    options.UseInMemoryQueue();
    options.UseStorageLock = true;
});
builder.Services.Replace(ServiceDescriptor.Singleton<IStorageInitializer, PatientStorageInitializer>());

builder.Services.AddScoped<IInpatientService, InpatientService>();
builder.Services.AddSingleton<IInpatientSubscriberService, InpatientSubscriberService>();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<PatientDbContext>().Database.EnsureCreated();
}

var inpatient = app.MapGroup("/api/inpatient");
inpatient.MapPost("page", (PageInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.PageAsync(request, cancellationToken));
inpatient.MapPost("list", (ListInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.GetListAsync(request, cancellationToken));
inpatient.MapPost("get", (KeyInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.GetAsync(request, cancellationToken));
inpatient.MapPost("set", (SetInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.SetAsync(request, cancellationToken));
inpatient.MapPost("setnurselevel", (SetNurseLevelRequest request, IInpatientService service, CancellationToken cancellationToken) => service.SetNurseLevelAsync(request, cancellationToken));
inpatient.MapPost("setpathosisstatus", (SetPathosisStatusRequest request, IInpatientService service, CancellationToken cancellationToken) => service.SetPathosisStatusAsync(request, cancellationToken));
inpatient.MapPost("setpatienttype", (SetPatientTypeRequest request, IInpatientService service, CancellationToken cancellationToken) => service.SetPatientTypeAsync(request, cancellationToken));
inpatient.MapPost("sync", (SyncRequest<SetInpatientRequest> request, IInpatientService service, CancellationToken cancellationToken) => service.SyncAsync(request, cancellationToken));
inpatient.MapPost("delete", (KeyInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.DeleteAsync(request, cancellationToken));

app.Run();
