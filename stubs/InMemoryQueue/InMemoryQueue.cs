// Stand-in for a CAP message broker: no CAP transport package is served here, so this small
// in-memory queue carries CAP's messages inside the one process. CAP's own storage (PostgreSQL)
// still keeps every published and received message.
using System.Threading.Channels;
using DotNetCore.CAP;
using DotNetCore.CAP.Messages;
using DotNetCore.CAP.Transport;
using Microsoft.Extensions.DependencyInjection;

namespace CapInMemoryQueue;

/// <summary>
/// 进程内消息队列：每个订阅组一个通道，消息按名称投递给订阅了它的每个组；
/// 尚无组订阅的消息留待第一个订阅它的组
/// </summary>
public class InMemoryQueue
{
    private readonly Dictionary<string, (Channel<TransportMessage> Channel, HashSet<string> Topics)> _groups = new();
    private readonly List<TransportMessage> _pending = new();

    /// <summary>
    /// 订阅组加入队列
    /// </summary>
    public Channel<TransportMessage> Subscribe(string group, IEnumerable<string> topics)
    {
        lock (_groups)
        {
            if (!_groups.TryGetValue(group, out var entry))
            {
                _groups[group] = entry = (Channel.CreateUnbounded<TransportMessage>(), new HashSet<string>());
            }
            entry.Topics.UnionWith(topics);
            foreach (var message in _pending.Where(x => entry.Topics.Contains(x.GetName())).ToList())
            {
                _pending.Remove(message);
                Deliver(group, entry.Channel, message);
            }
            return entry.Channel;
        }
    }

    /// <summary>
    /// 投递消息，每个订阅组各得一份
    /// </summary>
    public void Send(TransportMessage message)
    {
        lock (_groups)
        {
            var delivered = false;
            foreach (var (group, entry) in _groups.Where(x => x.Value.Topics.Contains(message.GetName())))
            {
                Deliver(group, entry.Channel, message);
                delivered = true;
            }
            if (!delivered) _pending.Add(message);
        }
    }

    // CAP finds the subscriber by message name and the group header.
    private static void Deliver(string group, Channel<TransportMessage> channel, TransportMessage message)
    {
        var headers = new Dictionary<string, string>(message.Headers) { [Headers.Group] = group };
        channel.Writer.TryWrite(new TransportMessage(headers, message.Body));
    }
}

/// <summary>
/// 发送端
/// </summary>
public class InMemoryTransport(InMemoryQueue queue) : ITransport
{
    /// <inheritdoc />
    public BrokerAddress BrokerAddress => new("InMemory", "localhost");

    /// <inheritdoc />
    public Task<OperateResult> SendAsync(TransportMessage message)
    {
        queue.Send(message);
        return Task.FromResult(OperateResult.Success);
    }
}

/// <summary>
/// 消费端工厂
/// </summary>
public class InMemoryConsumerClientFactory(InMemoryQueue queue) : IConsumerClientFactory
{
    /// <inheritdoc />
    public Task<IConsumerClient> CreateAsync(string groupName, byte groupConcurrent)
    {
        return Task.FromResult<IConsumerClient>(new InMemoryConsumerClient(queue, groupName));
    }
}

/// <summary>
/// 消费端：订阅时才加入队列，因为 CAP 另建一个只取主题的客户端
/// </summary>
public class InMemoryConsumerClient(InMemoryQueue queue, string groupName) : IConsumerClient
{
    private Channel<TransportMessage> _channel;

    /// <inheritdoc />
    public BrokerAddress BrokerAddress => new("InMemory", "localhost");

    /// <inheritdoc />
    public Func<TransportMessage, object, Task> OnMessageCallback { get; set; }

    /// <inheritdoc />
    public Action<LogMessageEventArgs> OnLogCallback { get; set; }

    /// <inheritdoc />
    public Task<ICollection<string>> FetchTopicsAsync(IEnumerable<string> topicNames)
    {
        return Task.FromResult<ICollection<string>>(topicNames.ToList());
    }

    /// <inheritdoc />
    public Task SubscribeAsync(IEnumerable<string> topics)
    {
        _channel = queue.Subscribe(groupName, topics);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public async Task ListeningAsync(TimeSpan timeout, CancellationToken cancellationToken)
    {
        await foreach (var message in _channel.Reader.ReadAllAsync(cancellationToken))
        {
            await OnMessageCallback(message, null);
        }
    }

    /// <summary>
    /// 内存中的消息一经取出即已确认
    /// </summary>
    public Task CommitAsync(object sender) => Task.CompletedTask;

    /// <summary>
    /// 内存中的消息取出后不再回到队列，CAP 自己的重试取自其存储
    /// </summary>
    public Task RejectAsync(object sender) => Task.CompletedTask;

    /// <inheritdoc />
    public ValueTask DisposeAsync() => ValueTask.CompletedTask;
}

/// <summary>
/// 启用进程内消息队列的 CAP 选项扩展
/// </summary>
public class InMemoryQueueOptionsExtension : ICapOptionsExtension
{
    /// <inheritdoc />
    public void AddServices(IServiceCollection services)
    {
        services.AddSingleton(new CapMessageQueueMakerService("InMemory"));
        services.AddSingleton<InMemoryQueue>();
        services.AddSingleton<ITransport, InMemoryTransport>();
        services.AddSingleton<IConsumerClientFactory, InMemoryConsumerClientFactory>();
    }
}

/// <summary>
/// CAP 选项扩展方法
/// </summary>
public static class CapOptionsExtensions
{
    /// <summary>
    /// 使用进程内消息队列
    /// </summary>
    public static CapOptions UseInMemoryQueue(this CapOptions options)
    {
        options.RegisterExtension(new InMemoryQueueOptionsExtension());
        return options;
    }
}
