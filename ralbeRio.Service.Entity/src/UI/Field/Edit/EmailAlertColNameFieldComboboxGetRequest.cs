/*
 * GET request for the column-name combobox of email alerts in one project. It returns a
 * ComboboxResponse and is tagged with EntityCode.EmailAlert; the project comes from the path and
 * the entity code from the query.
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
    [Route("/ui/projects/{ProjectId}/emailalerts/editfields/colname/combobox", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.EmailAlert)]
    public class EmailAlertColNameFieldComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment, so
        /// /ui/projects/12/emailalerts/editfields/colname/combobox binds 12.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Required query parameter, held as a plain string rather than the typed EntityCode that
        /// the workflow requests bind.
        /// </summary>
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", Description = "The ID of the project", ParameterType = "query", IsRequired = true)]
        public string EntityCode { get; set; }
    }
}
