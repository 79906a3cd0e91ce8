/*
 * Entity Framework context over the inpatient, outpatient and online-tenant tables. The response
 * types are mapped as entities themselves, so the services can return query results without a
 * separate entity type.
 */
using Microsoft.EntityFrameworkCore;

namespace Rendanix.Patient;

/// <summary>
/// 病人数据库上下文
/// </summary>
public class PatientDbContext(DbContextOptions<PatientDbContext> options) : DbContext(options)
{
    /// <summary>
    /// 病人住院信息
    /// </summary>
    public DbSet<InpatientResponse> Inpatients => Set<InpatientResponse>();

    /// <summary>
    /// 病人门诊信息
    /// </summary>
    public DbSet<OutpatientResponse> Outpatients => Set<OutpatientResponse>();

    /// <summary>
    /// 在线租户
    /// </summary>
    public DbSet<OnlineTenant> OnlineTenants => Set<OnlineTenant>();

    /// <inheritdoc />
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Table names come from TableNames, the same source PatientStorageInitializer uses for the
        // CAP tables, so every table of the service is named in one place.
        modelBuilder.Entity<InpatientResponse>().ToTable(TableNames.Inpatient);
        modelBuilder.Entity<OutpatientResponse>().ToTable(TableNames.Outpatient);
        modelBuilder.Entity<OnlineTenant>().ToTable(TableNames.OnlineTenant);
    }
}
