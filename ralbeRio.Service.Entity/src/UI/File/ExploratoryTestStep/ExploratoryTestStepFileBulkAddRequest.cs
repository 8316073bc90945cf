/*
 * Request DTO for attaching several files at once to an exploratory test step. A POST to the
 * bulkadd path carries ProjectId and Id in the URL and a FileForAdd array as data. Typed clients
 * expect a ResponseFilesCollection. It mirrors the bulk add for results except for its path and
 * entity code.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTestStep
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratoryteststeps/{Id}/files/bulkadd", "POST", Summary = "Adds collection of the attachments",
        Notes = "The project with the specified ID must exist. The exploratory test step with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestSteps)]
    public class ExploratoryTestStepFileBulkAddRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilesCollection>, ISequentialDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test step belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The array may hold any number of FileForAdd entries, including none; nothing in this
        /// class limits or deduplicates them.
        /// </summary>
        [DataMember(Name = "Files", IsRequired = true)]
        public FileForAdd[] Files { get; set; }

        /// <summary>
        /// ISequentialDto expects this query flag; it is false when omitted.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
