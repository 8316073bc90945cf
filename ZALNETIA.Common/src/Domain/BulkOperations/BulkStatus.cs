namespace ZALNETIA.Common.Domain.BulkOperations
{
    /// <summary>
    /// None is zero and means no result has been recorded.
    /// </summary>
    public enum BulkStatus
    {
        None = 0,
        Success = 1,
        Warning = 2,
        Error = 3,
        /// <summary>
        /// Another name for Error: the item failed.
        /// </summary>
        Failed = Error
    }
}
