namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;
    /// <summary>
    /// Returns untyped object, so callers parse the result themselves.
    /// </summary>
    [Route("/rest/api/{Version}/user/viewissue/search", "GET")]

    public class ViewIssueSearchRequest : RequestBase, IReturn<object>
    {
        /// <summary>
        /// This parameter is a text string that is matched against usernames, user email addresses and user display names. 
        /// The match is a case-insensitive partial match, unless it is enclosed by quotes in which case it is a case-insensitive exact match.
        /// </summary>
        public string query { get; set; }

        /// <summary>
        /// This parameter is used to identify users whose name can be viewed on the specified issue. 
        /// This operation does not accept issue ids.
        /// This parameter defers to the projectKey parameter if both are specified.
        /// </summary>
        public string issueKey { get; set; }

        /// <summary>
        /// This parameter is used to identify users whose username can be viewed on the specified project. 
        /// This operation does not accept project ids.
        /// </summary>
        public string projectKey { get; set; }

        /// <summary>
        /// (Optional) This parameter specifies the index of the first user to return.
        /// </summary>
        public int startAt { get; set; }

        /// <summary>
        /// (Optional) This parameter specifies the maximum number of users to return. Maximum number that can be specified is 1000.
        /// </summary>
        public int? maxResults { get; set; }
    }
}
