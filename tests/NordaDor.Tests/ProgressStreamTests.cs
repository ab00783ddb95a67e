/*
 * Reads a ProgressStream to the end in 1000-byte reads and checks the reports it makes, their
 * order, and its refusal to write.
 */
using NordaDor.DTOs;

namespace NordaDor.Tests
{
    public class ProgressStreamTests
    {
        private static void ReadToEnd(Stream stream)
        {
            var buffer = new byte[1000];
            while (stream.Read(buffer, 0, buffer.Length) > 0) { }
        }

        [Fact]
        public void ReportsStartedThenEachIntervalAndTheKnownTotalThenCompleted()
        {
            var recorder = new ProgressRecorder();
            // Worked with interval 4096: reads reach 1000…4000 without a report, and 5000 is the
            // first total at or past 4096, so it reports Pending. 6000 reports again because it
            // equals the known total, and the read returning 0 adds Completed.
            var stream = new ProgressStream(new MemoryStream(new byte[6000]), recorder, 6000, CancellationToken.None, 4096);

            ReadToEnd(stream);

            Assert.Equal(new[]
            {
                new FileTransferProgressInfo(0, 6000, FileTransferStatus.Started),
                new FileTransferProgressInfo(5000, 6000, FileTransferStatus.Pending),
                new FileTransferProgressInfo(6000, 6000, FileTransferStatus.Pending),
                new FileTransferProgressInfo(6000, 6000, FileTransferStatus.Completed),
            }, recorder.Reports);
        }

        [Fact]
        public void ReportsAnUnknownTotalAsZero()
        {
            var recorder = new ProgressRecorder();
            // With no total given, every report carries 0 as TotalBytes.
            var stream = new ProgressStream(new MemoryStream(new byte[5000]), recorder, null, CancellationToken.None, 4096);

            ReadToEnd(stream);

            Assert.All(recorder.Reports, report => Assert.Equal(0, report.TotalBytes));
            Assert.Equal(new FileTransferProgressInfo(5000, 0, FileTransferStatus.Completed), recorder.Reports[^1]);
        }

        [Fact]
        public void RefusesWrite()
        {
            // A null progress sink is accepted.
            var stream = new ProgressStream(new MemoryStream(), null, 0, CancellationToken.None);

            Assert.False(stream.CanWrite);
            Assert.Throws<NotSupportedException>(() => stream.Write(new byte[1], 0, 1));
        }
    }
}
