/*
 * Describes the GET request that fetches a test automation's attachment by file name rather than
 * by file ID. ServiceStack fills ProjectId, Id and FileName from the URL path and the three flags
 * from the query string. The class only carries data: it exposes the project and entity IDs
 * through IProjectSpecificDto and IEntityIdSpecificDto, and the EntityCodeSpecificRequest
 * attribute tags it with EntityCode.TestAutomations.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestAutomation
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testautomations/{Id}/files/byname/{FileName}", "GET", Summary = "Returns file stream")]
    [EntityCodeSpecificRequest(EntityCode.TestAutomations)]
    public class TestAutomationFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<Int32>,
        IEntityIdSpecificDto
    {
        /// <summary>
        /// Gets or sets the Id of the project the test automation belongs to
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "The Id of the project the test automation belongs to",
            IsRequired = true)]
        public Int32 ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the test automation to get
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", Description = "The ID of the test automation to get", IsRequired = true)]
        public Int32 Id { get; set; }

        /// <summary>
        /// Gets or sets the Name of the attachment to get
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
        public String FileName { get; set; }

        /// <summary>
        /// Query flag; as a non-nullable Boolean, a request that omits it leaves it false.
        /// </summary>
        [DataMember(Name = "Inline", IsRequired = false)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public Boolean Inline { get; set; }

        /// <summary>
        /// No IsRequired is set here, and a missing Thumbnail query value likewise leaves it false.
        /// </summary>
        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public Boolean Thumbnail { get; set; }

        /// <summary>
        /// Like the flags above, View comes only from the query string, so ?View=true sets it; this
        /// type does not check or combine the three flags.
        /// </summary>
        [DataMember(Name = "View")]
        [ApiMember(Name = "View", ParameterType = "query")]
        public Boolean View { get; set; }
    }
}
