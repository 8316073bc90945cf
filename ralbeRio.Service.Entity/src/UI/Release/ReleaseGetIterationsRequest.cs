/*
 * Declares the GET request for the iterations of one release, named by project and release id in
 * the path, answered with a ComboboxResponse.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
    /// <summary>
    /// Returns ComboboxResponse rather than a release collection, so the result has the same shape
    /// as the combobox endpoint.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/iterations", "GET",
        Summary = "Get release iterations", Notes = "*release service notes*")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Release)]
    public class ReleaseGetIterationsRequest : IRequestById<int>, IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ComboboxResponse>,
        IRelatedTo<ZALNETIA.Common.Domain.Release>
    {
        /// <summary>
        /// Path id of the release, read through IRequestById&lt;int&gt; and
        /// IEntityIdSpecificDto&lt;int&gt;.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Required path segment naming the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
