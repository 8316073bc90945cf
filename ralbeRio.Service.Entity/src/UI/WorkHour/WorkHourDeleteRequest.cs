/*
 * Describes the DELETE call that removes one work-hour record in a project, with both identifiers
 * taken from the URL path and an entity code from the query string.
 */
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.WorkHour
{
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.WorkHour)]
    public class WorkHourDeleteRequest : IRequestDelete<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// This is required as a query parameter even though the class attribute already names
        /// WorkHour. A call to /ui/projects/5/workhours/12 without ?EntityCode= is missing a
        /// required member.
        /// </summary>
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", ParameterType = "query", IsRequired = true)]
        public string EntityCode { get; set; }
    }
}
