/*
 * Request for the combobox of field-type choices, returning a ComboboxResponse. Its only bound
 * value is the ProjectId taken from the path.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Unlike the other list custom field requests, this route sits under customfields instead of
    /// listmanager, and it is tagged with EntityCode.CustomField, not EntityCode.ListManager.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/customfields/editfields/ListFieldType/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.CustomField)]
    public class ListCustomFieldFieldTypeComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
            Name = "ProjectId",
            Description = "The Id of the project",
            ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
