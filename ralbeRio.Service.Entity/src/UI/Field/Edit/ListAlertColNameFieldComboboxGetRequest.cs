/*
 * GET request for the column-name combobox of list alerts. It is scoped to a project taken from
 * the path and to a list manager taken from the query string, and it is tagged with
 * EntityCode.ListAlert.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    [DataContract]
    [Api(Description = "Edit Field service")]
    [Route("/ui/projects/{ProjectId}/listalerts/editfields/colname/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ListAlert)]
    public class ListAlertColNameFieldComboboxGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional in both the data contract and the API metadata. Because it is a non-nullable
        /// int, an omitted value arrives as 0.
        /// </summary>
        [DataMember(Name = "ListManagerId")]
        [ApiMember(Name = "ListManagerId", ParameterType = "query")]
        public int ListManagerId { get; set; }
    }
}
