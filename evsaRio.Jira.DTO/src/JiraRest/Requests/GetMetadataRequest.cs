/*
 * Requests create-metadata, with the constructor choosing how deeply the reply is expanded.
 * projectKeys and issuetypeIds can narrow the reply to given projects or issue types.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;

    using evsaRio.Jira.DTO.JiraRest.MetadataDTO;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/createmeta", "GET")]
    public class GetMetadataRequest : RequestBase, IReturn<Metadata>
    {
        /// <summary>
        /// Fields expands projects, their issue types and each type's fields, while Projects
        /// expands projects only. Expand has the same value as Fields, so it takes the first case.
        /// </summary>
        public GetMetadataRequest(RequestType requestType)
        {
            switch (requestType)
            {
                case RequestType.Fields:
                    this.expand = "projects.issuetypes.fields";
                    break;
                case RequestType.Projects:
                    this.expand = "projects";
                    break;
                default:
                    // Reached only through a cast of an undefined value, e.g. (RequestType)5,
                    // which throws before any request is built.
                    throw new ArgumentOutOfRangeException("requestType", requestType, null);
            }
        }

        public enum RequestType
        {
            Fields, Projects,
            // Synonym of Fields: the full metadata, with the fields of every issue type.
            Expand = Fields
        }

        /// <summary>
        /// This property is getter-only, so expand can be set only in the constructor and stays
        /// fixed afterwards.
        /// </summary>
        public string expand { get; }

        public string projectKeys { get; set; }

        public string issuetypeIds { get; set; }
    }
}
