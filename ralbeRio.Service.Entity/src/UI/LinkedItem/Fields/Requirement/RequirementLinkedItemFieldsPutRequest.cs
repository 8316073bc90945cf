/*
 * Request DTO for a PUT on the requirement linked-item fields route. It is bound under the
 * functionalspecs path segment, scoped to EntityCode.Requirement, and carries the
 * LinkedItemsFieldsBasePutRequest payload unchanged.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Requirement
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/functionalspecs/linkeditems/fields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.Requirement )]
    public class RequirementLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
