namespace Rendanix.Patient.Client;

/// <summary>
/// 访问客户端基类：以 POST /api/{资源}/{方法} 调用后端，请求与结果为 JSON
/// </summary>
/// <param name="httpClient">BaseAddress 为后端地址的 HttpClient</param>
/// <param name="resource">资源名，如 inpatient</param>
public abstract class PatientClient(HttpClient httpClient, string resource)
{
    /// <summary>
    /// 发送请求并读回结果
    /// </summary>
    /// <param name="method">方法路由，如 page</param>
    /// <param name="request">请求数据</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    protected async Task<T> PostAsync<T>(string method, object request, CancellationToken cancellationToken)
    {
        using var response = await httpClient.PostAsJsonAsync($"api/{resource}/{method}", request, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<T>(cancellationToken);
    }

    /// <summary>
    /// 以 GET 读回结果
    /// </summary>
    /// <param name="path">资源下的路径，如 notice/1</param>
    /// <param name="cancellationToken">取消任务令牌</param>
    protected Task<T> GetJsonAsync<T>(string path, CancellationToken cancellationToken)
        => httpClient.GetFromJsonAsync<T>($"api/{resource}/{path}", cancellationToken);
}
