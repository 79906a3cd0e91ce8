/*
 * Replaces CAP's PostgreSQL storage initializer so the published, received and lock tables take
 * their names from TableNames inside the configured schema. Program swaps it in after AddCap.
 */
using DotNetCore.CAP.PostgreSql;
using Microsoft.Extensions.Options;

namespace Rendanix.Patient;

/// <summary>
/// CAP 存储初始化：消息表以 <see cref="TableNames"/> 命名
/// </summary>
public class PatientStorageInitializer(
    ILogger<PostgreSqlStorageInitializer> logger,
    IOptions<PostgreSqlOptions> options,
    IOptions<CapOptions> capOptions) : PostgreSqlStorageInitializer(logger, options, capOptions)
{
    /// <summary>
    /// Read once at construction, so later option changes are not seen.
    /// </summary>
    private readonly string _schema = options.Value.Schema;

    /// <inheritdoc />
    public override string GetPublishedTableName() => TableName(TableNames.CapPublished);

    /// <inheritdoc />
    public override string GetReceivedTableName() => TableName(TableNames.CapReceived);

    /// <inheritdoc />
    public override string GetLockTableName() => TableName(TableNames.CapLock);

    /// <summary>
    /// Both parts are double-quoted, so PostgreSQL keeps their exact case: schema cap and name X
    /// give "cap"."X".
    /// </summary>
    private string TableName(TableNames name) => $"\"{_schema}\".\"{name}\"";
}
