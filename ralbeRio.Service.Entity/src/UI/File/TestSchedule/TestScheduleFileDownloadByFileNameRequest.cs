/*
 * Binds GET requests that fetch a test schedule attachment's content by its file name instead of a
 * numeric attachment ID. ProjectId, Id and FileName come from the path, and three bool flags from
 * the query string shape how the content is asked for; each flag stays false unless the caller
 * sets it. No IReturn marker is declared, so typed clients get no declared response type.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestSchedule
{
    // It does not support sequential requests because actually file stream is going to be returned
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/files/byname/{FileName}", "GET", Summary = @"Returns file stream")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test schedule to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }


        /// <summary>
        /// Unlike the IDs it is a string, so any segment text binds to it without a numeric
        /// conversion; the path template needs the segment present for the request to match at all.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        [DataMember(Name = "Inline", IsRequired = false)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public bool Inline { get; set; }

        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public bool Thumbnail { get; set; }

        [DataMember(Name = "View")]
        [ApiMember(Name = "View", ParameterType = "query")]
        public bool View { get; set; }
    }
}
