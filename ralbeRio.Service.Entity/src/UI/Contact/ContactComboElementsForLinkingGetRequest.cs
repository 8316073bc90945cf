/*
 * Describes the GET request that fills a combo box with contacts a user can link to, inside one
 * project and optionally one folder. ServiceStack binds ProjectId from the route path and the
 * other properties from the query string. IReturn declares ElementsForLinkingResponseCollection as
 * the reply for typed clients. The class holds no logic and only carries these values to the
 * service that handles it.
 */
#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.Contact
{
    // REQUEST

    [DataContract]
    [ApiAttribute(Description = "Contact service")]
    [RouteAttribute("/ui/projects/{ProjectId}/contacts/comboelementsforlinking", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class ContactComboElementsForLinkingGetRequest : IRequestDto, IRequestComboForLinking, IFolderIdDto, IProjectSpecificDto, IReturn<ElementsForLinkingResponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.Contact>
    {
        #region REQUEST PROPERTIES

        /// <summary>
        /// Attributes above a #region line still attach to the next property, so this one binds to
        /// the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        #region Implementation of IProjectSpecificDto

        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// Nullable, so a missing FolderId query parameter stays null instead of becoming 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMemberAttribute(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        #region Implementation of IFolderIdDto

        public int? FolderId { get; set; }
        #endregion

        /// <summary>
        /// When the parameter is left out, the default is false, so closed items are hidden only if
        /// the caller asks for it.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMemberAttribute(Name = "DontShowClosed", Description = "", ParameterType = "query")]
        #region Implementation of IRequestCombo

        public bool DontShowClosed { get; set; }

        /// <summary>
        /// Null when the query string has no Search value; the class only carries it.
        /// </summary>
        [DataMember(Name = "Search")]
        [ApiMemberAttribute(Name = "Search", Description = "", ParameterType = "query")]
        public string Search { get; set; }
        #endregion
        #endregion
    }
}
