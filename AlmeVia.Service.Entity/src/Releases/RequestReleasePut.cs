/*
 * Models the PUT request that updates a release addressed by the route's ProjectId and Id, with
 * the fields carried in the body. Unlike the PATCH request, its properties are plain
 * auto-properties with no record of which fields the client sent. An omitted field therefore binds
 * as its type's default (0, false or null) and cannot be told apart from one sent with that value.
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
    [Route("/api/v1/projects/{ProjectId}/releases/{Id}",
            "PUT",
            Summary = "Updates a release",
            Notes = "The release with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Releases</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Releases)]
    public class RequestReleasePut : RequestReleaseByIdBase, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseReleaseSingle>
    {
        [Description("The ID of the folder containing the release, or 0 if the release is not in any folder")]
        public int FolderId { get; set; }

        [Description("The name of the release's parent")]
        public int ParentId { get; set; }

        [Description("The title of the release")]
        public string Title { get; set; }

        [Description("The description of the release")]
        public string Description { get; set; }

        [Description("The ID of the release's owner user")]
        public int OwnerUserId { get; set; }

        [Description("The ID of the release's assignee user")]
        public int AssigneeUserId { get; set; }

        [Description("Specifies whether the release has auto adjust estimated dates")]
        public bool IsAutoAdjustEstDates { get; set; }

        [Description("The status code of the release")]
        public string StatusCode { get; set; }

        /// <summary>
        /// Nullable, so leaving it out gives null rather than false, unlike IsAutoAdjustEstDates.
        /// </summary>
        [Description("Specifies whether the release is active")]
        public bool? IsActive { get; set; }

        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }

        /// <summary>
        /// Both estimated dates are nullable here, while the POST request uses non-nullable dates,
        /// so a PUT can carry no date at all.
        /// </summary>
        [Description("Estimated start date for working on the release")]
        public System.DateTime? EstStartDate { get; set; }

        [Description("Estimated finish date for working on the release")]
        public System.DateTime? EstFinishDate { get; set; }

        [Description("Number of release in sequence")]
        public int SeqNum { get; set; }
    }

}
