using System.Collections.Concurrent;
using System.Reflection;

namespace NordaDor.Tests
{
    /// <summary>
    /// Stands behind DispatchProxy.Create&lt;ISignalIRClient, RecordingClient&gt;() and records every
    /// callback by its name.
    /// </summary>
    public class RecordingClient : DispatchProxy
    {
        public ConcurrentQueue<(string Name, object?[] Args)> Calls { get; } = new();

        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            Calls.Enqueue((method!.Name, args!));
            return Task.CompletedTask;
        }
    }
}
