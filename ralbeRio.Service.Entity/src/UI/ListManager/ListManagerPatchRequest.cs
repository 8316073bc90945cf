/*
 * Carries a partial update of one list manager, addressed by project id and list manager id from
 * the route path and answered with ListManagerResponseSingle. Besides the ids it holds only the
 * description, separator, two captions, behaviors and the sequential flag. These are therefore the
 * only fields a PATCH can carry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ListManager
{
    /// <summary>
    /// Request for patch ListManager
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    [Api("ListManager service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{Id}", "PATCH", Summary = @"Updates the specified fields of a list manager")]
    public class ListManagerPatchRequest : IRequestPatch<int>, IReturn<ListManagerResponseSingle>, ISequentialDto, IRelatedTo<ListManagerEntity>
    {
        /// <summary>
        /// Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The Id of the project")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id of the list manager
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true, Description = "The ID of the list manager to update")]
        public int Id { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }

        /// <summary>
        /// List Format
        /// </summary>
        [DataMember(Name = "ListDataSeparatedBy")]
        [Description("ListDataSeparatedBy")]
        public string ListDataSeparatedBy { get; set; }

        /// <summary>
        /// Caption as a string. Every content member here is a nullable reference, so a member
        /// missing from the body arrives as null.
        /// </summary>
        [DataMember(Name = "ListCaption")]
        [Description("ListCaption")]
        public string ListCaption { get; set; }

        /// <summary>
        /// Edit caption, matching ListEditCaption on ListManagerResponseSingle by name and type.
        /// </summary>
        [DataMember(Name = "ListEditCaption")]
        [Description("ListEditCaption")]
        public string ListEditCaption { get; set; }

        /// <summary>
        /// Sent as one string, while ListManagerResponseSingle returns behaviors as a List of
        /// ComboboxItem plus ListBehaviorsString, so request and reply shapes differ for this
        /// member.
        /// </summary>
        [DataMember(Name = "ListBehaviors")]
        [Description("ListBehaviors")]
        public string ListBehaviors { get; set; }

        /// <summary>
        /// Explicitly set to false, the value a bool has by default, so a body that omits it keeps
        /// false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [Description("IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; } = false;

    }
}
