/*
 * Models the POST request that creates a release in the project named by the route's ProjectId. It
 * derives from the base without an Id, so the client supplies no release ID. The body carries the
 * new release's fields and custom field values, and ResponseReleaseSingle is the response type.
 * Unlike PUT, it has no OwnerUserId.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Releases
{
    [Api("Releases service")]
    [Route("/api/v1/projects/{ProjectId}/releases",
            "POST",
            Summary = "Creates a new release",
            Notes = "The authenticating user must have the <i>Add</i> privilege for <i>Releases</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Releases)]
    public class RequestReleasePost : RequestReleaseBase, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseReleaseSingle>
    {
        [Description("The ID of the folder containing the release, or 0 if the release is not in any folder")]
        public int FolderId { get; set; }

        [Description("The name of the release's parent")]
        public int ParentId { get; set; }

        /// <summary>
        /// Only the create request has this property. The PUT and PATCH requests have no
        /// ReleaseType, so the type can be given only here.
        /// </summary>
        [Description("The type of the release")]
        public string ReleaseType { get; set; }

        [Description("The title of the release")]
        public string Title { get; set; }

        [Description("The description of the release")]
        public string Description { get; set; }

        [Description("The ID of the release's assignee user")]
        public int AssigneeUserId { get; set; }

        [Description("Specifies whether the release has auto adjust estimated dates")]
        public bool IsAutoAdjustEstDates { get; set; }
        
        [Description("The status code of the release")]
        public string StatusCode { get; set; }

        /// <summary>
        /// The only nullable value-type property here, so an omitted IsActive stays null while an
        /// omitted IsAutoAdjustEstDates reads false.
        /// </summary>
        [Description("Specifies whether the release is active")]
        public bool? IsActive { get; set; }

        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }

        /// <summary>
        /// Not nullable, so a request without a start or finish date binds DateTime.MinValue. The
        /// PUT request uses nullable dates instead.
        /// </summary>
        [Description("Estimated start date for working on the release")]
        public System.DateTime EstStartDate { get; set; }

        [Description("Estimated finish date for working on the release")]
        public System.DateTime EstFinishDate { get; set; }

        [Description("Number of release in sequence")]
        public int SeqNum { get; set; }
    }
}
