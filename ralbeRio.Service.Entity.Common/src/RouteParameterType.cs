namespace ralbeRio.Service.Entity.Common
{
    /// <summary>
    /// Values for ApiMember.ParameterType: where a request member is read from.
    /// </summary>
    public static class RouteParameterType
    {
        /// <summary>
        /// A placeholder in the route, such as {Id}
        /// </summary>
        public const string Path = "path";

        /// <summary>
        /// The query string
        /// </summary>
        public const string Query = "query";
    }
}
