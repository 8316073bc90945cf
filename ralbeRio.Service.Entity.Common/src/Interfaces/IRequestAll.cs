namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that return data for multiple objects (i.e: All or Combo endpoints).
    /// </summary>
    public interface IRequestAll : IRequestDto
    {
        /// <summary>
        /// The number of records to skip, starting at the first record
        /// </summary>
        /// <remarks>
        /// Should be used in conjunction with Limit for limiting and paging the results of a query
        /// </remarks>
        int? Offset { get; set; }

        /// <summary>
        /// The maximum number of records to return
        /// </summary>
        /// <remarks>
        /// Should be used in conjunction with Offset for limiting and paging the results of a query.
        /// By default, returns 25 results if not specified
        /// </remarks>
        int? Limit { get; set; }

        /// <summary>
        /// Save the request settings, so next time it can be used as the default for the next request
        /// </summary>
        bool SaveSettings { get; set; }
    }
}
