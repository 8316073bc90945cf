namespace ralbeRio.Service.Common
{
    /// <summary>
    /// Paging limits shared by the listing services.
    /// </summary>
    public static class Paging
    {
        /// <summary>
        /// A requested Limit is remembered as the user's page size (SaveSettings) only up to this value;
        /// larger limits are one-off fetches (e.g. "load all") and do not replace the saved page size.
        /// </summary>
        public const int SavePagingThreshold = 100;
    }
}
