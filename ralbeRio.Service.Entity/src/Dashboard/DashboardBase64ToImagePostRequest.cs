using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Dashboard
{
    /// <summary>
    /// The request class for Base64ToImage.
    /// </summary>
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/base64toimage", "POST", Summary = "Returns file stream")]
    public class DashboardBase64ToImagePostRequest : IRequestDto, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets Project Id.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets Base64.
        /// </summary>
        [DataMember(Name = "Base64")]
        public string Base64 { get; set; }

        /// <summary>
        /// Gets or sets FileName.
        /// </summary>
        [DataMember(Name = "FileName")]
        public string FileName { get; set; }
    }
}
