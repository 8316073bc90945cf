/*
 * Request DTO bound to GET /ui/projects/{ProjectId}/functionalspecs/comboelementsforlinking and
 * typed to return an ElementsForLinkingResponseCollection. ProjectId comes from the path and the
 * other three members come from the query string.
 */
#region "Usings"

using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Xml.Serialization;

#endregion

namespace ralbeRio.Service.Entity.UI.Requirement
{
	#region "RequirementComboElementsForLinkingGetRequest"

	[DataContract]
	[ServiceStack.ServiceHost.Api(Description = "Requirement service")]
	[Route("/ui/projects/{ProjectId}/functionalspecs/comboelementsforlinking", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Requirement)]
	public class RequirementComboElementsForLinkingGetRequest : IProjectSpecificDto, IFolderIdDto, IReturn<ElementsForLinkingResponseCollection>, IRequestComboForLinking, IRequestDto, IRelatedTo<ZALNETIA.Common.Domain.Requirement>
	{
		/// <summary>
		/// Bound from the {ProjectId} route placeholder by matching name, so renaming the property
		/// breaks path binding.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the requirement belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so an omitted query value stays null rather than becoming folder 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
		[ApiMember(Name = "FolderId", Description = "The ID of the folder containing the requirement", ParameterType = "query")]
		public int? FolderId { get; set; }

		/// <summary>
		/// Plain bool, so an omitted value reads as false.
		/// </summary>
		[DataMember(Name = "DontShowClosed")]
		[ApiMember(Name = "DontShowClosed", Description = "", ParameterType = "query")]
		public bool DontShowClosed { get; set; }

		[DataMember(Name = "Search")]
		[ApiMember(Name = "Search", Description = "", ParameterType = "query")]
		public string Search { get; set; }
    }

	#endregion
}
