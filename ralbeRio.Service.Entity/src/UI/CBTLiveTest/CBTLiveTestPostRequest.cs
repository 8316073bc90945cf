/*
 * Defines the request for a POST to /ui/projects/{ProjectId}/cbtlivetests. ServiceStack binds
 * ProjectId from the route path and the other members from the request body, and the request is
 * answered with a CBTLiveTestResponse.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.UI.CBTLiveTest
{
    [Api(Description = "CBTLiveTest service")]
    [Route("/ui/projects/{ProjectId}/cbtlivetests", HttpMethods.Post, Summary = "Run Live Test", Notes = "Start a new Live Test for a given URL, browser, operating system, and resolution.")]
    [DataContract]
    public class CBTLiveTestPostRequest : IRequestPost, IReturn<CBTLiveTestResponse>, IProjectSpecificDto
    {
        /// <summary>
        /// Required, and taken from the path rather than the body, so it always matches the
        /// {ProjectId} segment of the route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The ID of the project the test configuration belongs to")]
        public int ProjectId { get; set; }

        [DataMember(Name = "URL")]
        [Description("The URL for the page you want to launch in the browser.")]
        public string URL { get; set; }

        /// <summary>
        /// Nullable, so a request that leaves it out deserializes to null instead of 0.
        /// </summary>
        [DataMember(Name = "TestConfigId")]
        [Description("The ID of the configuration")]
        public Nullable<int> TestConfigId { get; set; }

        [DataMember(Name = "OperatingSystem")]
        [Description("The name of the operating system")]
        public string OperatingSystem { get; set; }

        [DataMember(Name = "Browser")]
        [Description("The name of the browser")]
        public string Browser { get; set; }

        [DataMember(Name = "Resolution")]
        [Description("The name of the resolution")]
        public string Resolution { get; set; }
    }
}
