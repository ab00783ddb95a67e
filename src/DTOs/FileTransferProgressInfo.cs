/*
 * A progress snapshot of a file transfer. Its positional parameters seed settable properties, so
 * an object initializer can build it.
 */
namespace NordaDor.DTOs;

public record struct FileTransferProgressInfo(long BytesTransferred, long TotalBytes, FileTransferStatus Status)
{
    public long BytesTransferred { get; set; } = BytesTransferred;
    public long TotalBytes { get; set; } = TotalBytes;
    public FileTransferStatus Status { get; set; } = Status;
}
