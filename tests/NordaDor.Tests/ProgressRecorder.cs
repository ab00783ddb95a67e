using NordaDor.DTOs;

namespace NordaDor.Tests
{
    /// <summary>
    /// Keeps every report in the order it was made; Progress&lt;T&gt; would post them out of order.
    /// </summary>
    public class ProgressRecorder : IProgress<FileTransferProgressInfo>
    {
        public List<FileTransferProgressInfo> Reports { get; } = new();

        public void Report(FileTransferProgressInfo value) => Reports.Add(value);
    }
}
