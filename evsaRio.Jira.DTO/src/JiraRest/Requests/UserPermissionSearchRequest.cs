namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Returns untyped object. Set issueKey or projectKey, never both.
    /// </summary>
    [Route("/rest/api/{Version}/user/permission/search", "GET")]
    public class UserPermissionSearchRequest : RequestBase, IReturn<object>
    {
        /// <summary>
        /// This parameter takes a user's username.
        /// </summary>
        public string username { get; set; }
        
        /// <summary>
        /// (Mandatory) This parameter takes a comma separated list of one or more permissions. See Permissions for a list of JIRA's default permissions. The ids of one or more user defined permissions can also be passed.
        /// </summary>
        public string permissions { get; set; }
        
        /// <summary>
        /// This parameter is used in Jira instances that use Issue level security. 
        /// Set this parameter to specify the name of the issue in which to search for user/group permissions. 
        /// Do not use this parameter if the projectKey parameter is specified as simultaneous use of these parameters causes an error to be returned.
        /// </summary>
        public string issueKey { get; set; }
        
        /// <summary>
        /// This parameter is used in Jira instances that use Issue level security. Set this parameter to specify the name of the project in which to search for user/group permissions. Do not use this parameter if the issueKey parameter is specified as simultaneous use of these parameters causes an error to be returned.
        /// </summary>
        public string projectKey { get; set; }
        
        /// <summary>
        /// (Optional) This parameter specifies the index of the first user to return
        /// </summary>
        public int startAt { get; set; }
        
        /// <summary>
        /// (Optional) This parameter specifies the maximum number of users to return. Maximum number that can be specified is 1000.
        /// </summary>
        public int? maxResults { get; set; }
    }

}
