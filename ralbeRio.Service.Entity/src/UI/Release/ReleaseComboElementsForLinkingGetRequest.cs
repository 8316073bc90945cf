/*
 * Declares the query for a GET that lists a project's releases for a linking combo, answered with
 * an ElementsForLinkingResponseCollection.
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
    /// The route takes ProjectId from the path and every other member from the query string, and
    /// the entity code attribute tags the request as a Release request.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/releases/comboelementsforlinking", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Release)]
    public class ReleaseComboElementsForLinkingGetRequest : IRequestComboForLinking, IRequestDto, IProjectSpecificDto, IFolderIdDto, IReturn<ElementsForLinkingResponseCollection>,
        IRelatedTo<ZALNETIA.Common.Domain.Release>
    {
        /// <summary>
        /// Required, and bound from the path segment, so a URL without it does not match this
        /// route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the release belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so an omitted folder stays null and is not read as folder 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the release", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Plain bool: omitted reads as false.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMember(Name = "DontShowClosed", Description = "", ParameterType = "query")]
        public bool DontShowClosed { get; set; }

        /// <summary>
        /// Null when absent; no length or format rule is applied here.
        /// </summary>
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "", ParameterType = "query")]
        public string Search { get; set; }
    }
}
