namespace NordaDor
{
    /// <summary>
    /// Represents the status of a file download
    /// </summary>
    public enum FileTransferStatus
    {
        /// <summary>
        /// Indicates the file download has started and no errors have been detected
        /// </summary>
        Started,
        /// <summary>
        /// Indicates the file download is pending (not in progress)
        /// </summary>
        Pending,
        /// <summary>
        /// Indicates the file download has failed
        /// </summary>
        Failed,
        /// <summary>
        /// indicates the file download has completed without errors
        /// </summary>
        Completed,
        /// <summary>
        /// indicates the file download has been canceled
        /// </summary>
        Canceled
    }
}
