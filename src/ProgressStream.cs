/*
 * Wraps a readable stream and reports read progress to an optional IProgress sink as data passes
 * through. The constructor sends a Started report. Pending reports are throttled to about one per
 * reportEveryBytes bytes, or sent when the known total is reached. Completed is reported whenever
 * a read returns zero and again on dispose. Writing is refused, while seeking, length and position
 * pass through to the inner stream. A cancellation token given at construction applies to every
 * read, combined with the per-call token for async reads.
 */
using System.IO;
using NordaDor.DTOs;

namespace NordaDor;

public sealed class ProgressStream : Stream
{
    private readonly Stream _inner;
    private readonly IProgress<FileTransferProgressInfo>? _progress;
    /// <summary>
    /// Null when the total is unknown; reports then carry 0 as TotalBytes.
    /// </summary>
    private readonly long? _totalBytes;
    private long _bytesRead;
    private readonly int _reportEveryBytes; // throttle progress events
    private long _nextReportAt;
    private readonly CancellationToken _ct;

    public long BytesRead => _bytesRead;
    public long? TotalBytes => _totalBytes;

    public ProgressStream(Stream inner, IProgress<FileTransferProgressInfo>? progress, long? totalBytes, CancellationToken ct, int reportEveryBytes = 64 * 1024)
    {
        _inner = inner ?? throw new ArgumentNullException(nameof(inner));
        _progress = progress;
        _totalBytes = totalBytes;
        _ct = ct;
        // The interval has a floor of 4096 bytes. Passing 1000 gives 4096, so the first Pending
        // report fires once 4096 bytes have been read.
        _reportEveryBytes = Math.Max(4096, reportEveryBytes);
        _nextReportAt = _reportEveryBytes;

        _progress?.Report(new FileTransferProgressInfo() { BytesTransferred = 0, TotalBytes = _totalBytes ?? 0, Status = FileTransferStatus.Started });
    }

    public override bool CanRead => _inner.CanRead;
    public override bool CanSeek => _inner.CanSeek;
    public override bool CanWrite => false;
    public override long Length => _inner.Length;
    public override long Position { get => _inner.Position; set => _inner.Position = value; }

    public override void Flush() => _inner.Flush();
    public override long Seek(long offset, SeekOrigin origin) => _inner.Seek(offset, origin);
    public override void SetLength(long value) => _inner.SetLength(value);
    public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

    public override int Read(byte[] buffer, int offset, int count)
    {
        // Only the synchronous path checks the construction token here; the async overloads pass
        // it to the inner read through a linked token.
        _ct.ThrowIfCancellationRequested();
        int n = _inner.Read(buffer, offset, count);
        UpdateProgress(n);
        return n;
    }

    public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        // Linking lets either the construction token or the caller's token cancel the inner read;
        // the linked source is disposed after the await.
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(_ct, cancellationToken);
        int n = await _inner.ReadAsync(buffer, offset, count, linkedCts.Token).ConfigureAwait(false);
        UpdateProgress(n);
        return n;
    }

    public override async ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default)
    {
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(_ct, cancellationToken);
        int n = await _inner.ReadAsync(buffer, linkedCts.Token).ConfigureAwait(false);
        UpdateProgress(n);
        return n;
    }

    /// <summary>
    /// Completed is reported on dispose even when EOF already reported it, so sinks can see
    /// Completed twice; after the construction token is cancelled, dispose reports nothing.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only the wrapper is disposed; the inner stream is not disposed here.
        base.Dispose(disposing);
        if (disposing && !_ct.IsCancellationRequested)
        {
            // Final progress 100%
            _progress?.Report(new FileTransferProgressInfo() { BytesTransferred = _bytesRead, TotalBytes = _totalBytes ?? 0, Status = FileTransferStatus.Completed });
        }
    }

    private void UpdateProgress(int justRead)
    {
        // A zero read means end of stream. Each such read reports Completed again and leaves the
        // count unchanged.
        if (justRead <= 0)
        {
            // EOF reached: finalize progress to total (if known)
            _progress?.Report(new FileTransferProgressInfo() { BytesTransferred = _bytesRead, TotalBytes = _totalBytes ?? 0, Status = FileTransferStatus.Completed });
            return;
        }

        _bytesRead += justRead;
        // With the default 65536 interval and a total of 100000, reads of 65536 and then 34464
        // report at 65536 by threshold and at 100000 by reaching the total.
        if (_bytesRead >= _nextReportAt || (_totalBytes.HasValue && _bytesRead == _totalBytes.Value))
        {
            // In that example the next threshold moves to 131072 and then to 165536.
            _nextReportAt = _bytesRead + _reportEveryBytes;
            _progress?.Report(new FileTransferProgressInfo() { BytesTransferred = _bytesRead, TotalBytes = _totalBytes ?? 0, Status = FileTransferStatus.Pending });
        }
    }
}
