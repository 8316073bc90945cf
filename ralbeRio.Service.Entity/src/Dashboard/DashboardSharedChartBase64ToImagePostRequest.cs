/*
 * Describes a POST that sends Base64 text with a file name and a token, outside any project route;
 * the route summary says it answers with a file stream rather than a typed DTO.
 */
using System;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Dashboard.Response;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/sharedcharts/base64toimage", "POST", Summary = "Returns file stream")]
    public class DashboardSharedChartBase64ToImagePostRequest : IRequestDto, INoAuthDto
    {
        /// <summary>
        /// Token is the only field bound from the query; Base64 and FileName have no ApiMember
        /// entry and travel in the body.
        /// </summary>
        [DataMember(Name = nameof(Token), IsRequired = true)]
        [ApiMember(Name = nameof(Token), ParameterType = "query", IsRequired = true)]
        public Guid Token { get; set; }

        [DataMember(Name = nameof(Base64))]
        public String Base64 { get; set; }

        [DataMember(Name = nameof(FileName))]
        public String FileName { get; set; }
    }
}
