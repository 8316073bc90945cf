/*
 * Binds GET requests that fetch a test set attachment by file name. It matches the test schedule
 * version field for field but is tagged with the TestSet entity code and sits under testsets in
 * the URL. ProjectId, Id and FileName come from the path; Inline, Thumbnail and View come from the
 * query string and default to false.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestSet
{
    // It does not support sequential requests because actually file stream is going to be returned
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/files/byname/{FileName}", "GET",
        Summary = @"Returns file stream")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the test set belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Being a string, it takes whatever text fills the segment once URL-decoded, with no
        /// numeric conversion of the kind ProjectId and Id go through.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// Inline, Thumbnail and View are separate bools, so a caller may set any combination, and
        /// setting one does not clear another.
        /// </summary>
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
