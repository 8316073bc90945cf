/*
 * Asks to delete one link from a test set. ProjectId, the test set Id and LinkId bind from the URL
 * path, and IsSequentialRequest binds from the query string. It declares no response body and
 * carries the TestSet entity code, mirroring the test variant apart from the testsets path segment
 * and that code.
 */
using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestSet
{
    /// <summary>
    /// For example, DELETE /ui/projects/3/testsets/7/linkeditems/21 binds ProjectId 3, Id 7 and
    /// LinkId 21. Renaming a property without also renaming its placeholder breaks that binding.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/linkeditems/{LinkId}", "DELETE",
        Summary = @"Deletes the link by Id",
        Notes = @"The project with the specified ID must exist. The test set with the specified ID must exist. The authenticating user must have the Update privilege for the TestSets to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
    {
        /// <summary>
        /// The ID of the project to which the test set belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test set belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the test set whose links you want to get
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set whose links you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The ID of the link to delete
        /// </summary>
        [DataMember(Name = "LinkId", IsRequired = true)]
        [ApiMember(Name = "LinkId", Description = "The ID of the link to delete", ParameterType = "path", IsRequired = true)]
        public int LinkId { get; set; }


        /// <summary>
        /// A plain bool, so it reads false when the query string omits it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
