/*
 * POST request that creates a list manager in one project. ProjectId comes from the path, and the
 * list's name, description, separator, captions and behaviors come from the body as plain strings.
 * Besides IReturn<ListManagerResponseSingle>, it implements ISequentialDto through
 * IsSequentialRequest, and IRelatedTo<ListManagerEntity>, which links the request to the
 * ListManagerEntity domain type.
 */
namespace ralbeRio.Service.Entity.UI.ListManager
{
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Tagged with EntityCode.ListManager, the same code the list custom field requests for a list
    /// manager use.
    /// </summary>
    [DataContract]
    [Api(Description = "ListManager service")]
    [Route("/ui/projects/{ProjectId}/listmanager", "POST", Summary = "Add new list manager")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListManagerPostRequest : IRequestPost, IProjectSpecificDto, IReturn<ListManagerResponseSingle>, ISequentialDto, IRelatedTo<ListManagerEntity>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
            Name = "ProjectId",
            Description = "The Id of the project",
            ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListName")]
        [Description("ListName")]
        public string ListName { get; set; }

        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }

        [DataMember(Name = "ListDataSeparatedBy")]
        [Description("ListDataSeparatedBy")]
        public string ListDataSeparatedBy { get; set; }

        [DataMember(Name = "ListCaption")]
        [Description("ListCaption")]
        public string ListCaption { get; set; }

        [DataMember(Name = "ListEditCaption")]
        [Description("ListEditCaption")]
        public string ListEditCaption { get; set; }

        [DataMember(Name = "ListBehaviors")]
        [Description("ListBehaviors")]
        public string ListBehaviors { get; set; }

        /// <summary>
        /// IsSequentialRequest is a bool, so it is false whenever the client omits it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [Description("IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }
}
