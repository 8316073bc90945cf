/*
 * Concrete GET request for the field-type combobox of the custom-field editor. Unlike the base
 * request classes, it carries its own route, is tagged EntityCode.CustomField and returns a
 * ComboboxResponse; only the project id is bound from the path.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    [Api]
    [Route("/ui/projects/{ProjectId}/customfields/editfields/FieldType/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.CustomField)]
    [DataContract]
    public class CustomFieldFieldTypeComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
