/*
 * Base class for the REST request classes that supplies the Version placeholder used in their
 * routes.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.Jira.DTO.CloudAddOn;
    using evsaRio.Jira.DTO.Contracts;
    using ServiceStack.ServiceHost;

    public class RequestBase : IJiraRequest
	{
		[ApiMember(Name = "Version", ParameterType = "path")]
		public string Version { get; private set; }

        /// <summary>
        /// Follows the ShouldSerialize naming pattern, so serializers that honor it leave Version
        /// out of the body and use it only in the route.
        /// </summary>
        public bool ShouldSerializeVersion()
        {
            return false;
        }

		protected RequestBase()
		{
            // Every derived request targets API version 2, and the private setter keeps that value
            // fixed.
            Version = "2";
		}

	}
}
