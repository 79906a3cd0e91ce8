var builder = WebApplication.CreateBuilder(args);

var app = builder.Build();

app.Run();

/// <summary>
/// 程序入口
/// </summary>
public partial class Program { }
