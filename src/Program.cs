/*
 * Hosts the patient service. It uses PostgreSQL through Entity Framework for reads, CAP with
 * PostgreSQL storage and an in-memory queue for writes, and a SignalR hub for online tenants.
 * Write endpoints only publish a message; the singleton subscriber services receive it and change
 * the database, so a write returns before the row changes. The schema is created at startup,
 * before the hub and endpoints are mapped.
 */
using CapInMemoryQueue;
using DotNetCore.CAP.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Rendanix.Patient;
using Rendanix.Patient.Hub;
using Rendanix.Patient.Service;

// Npgsql takes the DateTime values that JSON gives (Kind Unspecified) for timestamp with time zone.
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

var builder = WebApplication.CreateBuilder(args);
// The one connection string serves both the EF context and CAP's message storage, so both live in
// the same database.
var connectionString = builder.Configuration.GetConnectionString("Patient");

// Besides the factory, this also registers PatientDbContext as scoped. The request services and
// the startup block resolve that scoped context, while the singleton subscribers use the factory
// to make a context per message.
builder.Services.AddDbContextFactory<PatientDbContext>(options => options.UseNpgsql(connectionString));
builder.Services.AddSignalR();
builder.Services.AddCap(options =>
{
    options.UsePostgreSql(connectionString);
    // The in-memory queue carries messages only inside this process, so publishers and subscribers
    // run in the same instance.
    options.UseInMemoryQueue();
    // Turns on CAP's storage lock, which uses the lock table named by PatientStorageInitializer.
    options.UseStorageLock = true;
});
// Must follow AddCap: Replace overwrites the IStorageInitializer registration that AddCap has
// already made.
builder.Services.Replace(ServiceDescriptor.Singleton<IStorageInitializer, PatientStorageInitializer>());

// Query services are scoped and share the request's context. Each subscriber is a singleton and so
// takes the context factory rather than the scoped context.
builder.Services.AddScoped<IInpatientService, InpatientService>();
builder.Services.AddSingleton<IInpatientSubscriberService, InpatientSubscriberService>();
builder.Services.AddScoped<IOutpatientService, OutpatientService>();
builder.Services.AddSingleton<IOutpatientSubscriberService, OutpatientSubscriberService>();
builder.Services.AddScoped<IOnlineTenantService, OnlineTenantService>();
builder.Services.AddSingleton<IOnlineTenantSubscriberService, OnlineTenantSubscriberService>();

var app = builder.Build();

// A scope is needed because PatientDbContext is scoped. EnsureCreated builds tables from the model
// only when the database has none and never alters existing tables, so model changes need a
// separate schema update.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<PatientDbContext>().Database.EnsureCreated();
}

// Clients connect here with tenantId and name in the query string, which is where PatientHub reads
// them.
app.MapHub<PatientHub>("/hubs/patient");

// The route names in each group match the strings the client classes post to, such as page, list,
// get and delete. Every route takes a JSON body through POST, except notice.
var inpatient = app.MapGroup("/api/inpatient");
inpatient.MapPost("page", (PageInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.PageAsync(request, cancellationToken));
inpatient.MapPost("list", (ListInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.GetListAsync(request, cancellationToken));
inpatient.MapPost("get", (KeyInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.GetAsync(request, cancellationToken));
// Write routes return the publisher's bool, not the outcome of the database change, which happens
// later in the subscriber.
inpatient.MapPost("set", (SetInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.SetAsync(request, cancellationToken));
inpatient.MapPost("setnurselevel", (SetNurseLevelRequest request, IInpatientService service, CancellationToken cancellationToken) => service.SetNurseLevelAsync(request, cancellationToken));
inpatient.MapPost("setpathosisstatus", (SetPathosisStatusRequest request, IInpatientService service, CancellationToken cancellationToken) => service.SetPathosisStatusAsync(request, cancellationToken));
inpatient.MapPost("setpatienttype", (SetPatientTypeRequest request, IInpatientService service, CancellationToken cancellationToken) => service.SetPatientTypeAsync(request, cancellationToken));
inpatient.MapPost("sync", (SyncRequest<SetInpatientRequest> request, IInpatientService service, CancellationToken cancellationToken) => service.SyncAsync(request, cancellationToken));
inpatient.MapPost("delete", (KeyInpatientRequest request, IInpatientService service, CancellationToken cancellationToken) => service.DeleteAsync(request, cancellationToken));

var outpatient = app.MapGroup("/api/outpatient");
outpatient.MapPost("page", (PageOutpatientRequest request, IOutpatientService service, CancellationToken cancellationToken) => service.PageAsync(request, cancellationToken));
outpatient.MapPost("list", (ListOutpatientRequest request, IOutpatientService service, CancellationToken cancellationToken) => service.GetListAsync(request, cancellationToken));
outpatient.MapPost("get", (KeyOutpatientRequest request, IOutpatientService service, CancellationToken cancellationToken) => service.GetAsync(request, cancellationToken));
outpatient.MapPost("set", (SetOutpatientRequest request, IOutpatientService service, CancellationToken cancellationToken) => service.SetAsync(request, cancellationToken));
outpatient.MapPost("setpatienttype", (SetPatientTypeRequest request, IOutpatientService service, CancellationToken cancellationToken) => service.SetPatientTypeAsync(request, cancellationToken));
outpatient.MapPost("sync", (SyncRequest<SetOutpatientRequest> request, IOutpatientService service, CancellationToken cancellationToken) => service.SyncAsync(request, cancellationToken));
outpatient.MapPost("delete", (KeyOutpatientRequest request, IOutpatientService service, CancellationToken cancellationToken) => service.DeleteAsync(request, cancellationToken));

var onlineTenant = app.MapGroup("/api/onlinetenant");
onlineTenant.MapPost("page", (PageOnlineTenantRequest request, IOnlineTenantService service, CancellationToken cancellationToken) => service.PageAsync(request, cancellationToken));
onlineTenant.MapPost("list", (ListOnlineTenantRequest request, IOnlineTenantService service, CancellationToken cancellationToken) => service.GetListAsync(request, cancellationToken));
onlineTenant.MapPost("get", (KeyOnlineTenantRequest request, IOnlineTenantService service, CancellationToken cancellationToken) => service.GetAsync(request, cancellationToken));
onlineTenant.MapPost("set", (SetOnlineTenantRequest request, IOnlineTenantService service, CancellationToken cancellationToken) => service.SetAsync(request, cancellationToken));
onlineTenant.MapPost("sync", (SyncRequest<SetOnlineTenantRequest> request, IOnlineTenantService service, CancellationToken cancellationToken) => service.SyncAsync(request, cancellationToken));
onlineTenant.MapPost("delete", (KeyOnlineTenantRequest request, IOnlineTenantService service, CancellationToken cancellationToken) => service.DeleteAsync(request, cancellationToken));
// Returns the same notice PatientHub sends on connect, fetched by the tenant id taken from the
// route.
onlineTenant.MapGet("notice/{tenantId}", (long tenantId, IOnlineTenantService service, CancellationToken cancellationToken) => service.GetNoticeAsync(tenantId, cancellationToken));

app.Run();
