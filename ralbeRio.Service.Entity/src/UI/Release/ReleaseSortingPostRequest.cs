/*
 * Declares the POST request that saves a sort order for a project's releases and answers with a
 * ResponseReleasesCollection.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
    [DataContract]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/releases/sorting", "POST", Summary = "Save sorting for releases",
        Notes = "*release service notes*")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Release)]
    public class ReleaseSortingPostRequest : IProjectSpecificDto, IRequestDto, IReturn<ResponseReleasesCollection>, ISortingDto,
        IRelatedTo<ZALNETIA.Common.Domain.Release>
    {
        /// <summary>
        /// Project id from the route path, required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Required in the data contract but has no ApiMember entry, so unlike the list requests it
        /// is not documented as a query parameter.
        /// </summary>
        [DataMember(Name = "Sorting", IsRequired = true)]
        public List<string> Sorting { get; set; }
    }
}
