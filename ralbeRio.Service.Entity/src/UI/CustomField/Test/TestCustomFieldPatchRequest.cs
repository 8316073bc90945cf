/*
 * PATCH request for one test custom field that inherits Id and the optional update members. It
 * adds ProjectId and IProjectSpecificDto, which the base body lacks, so both {ProjectId} and {Id}
 * in the path bind to properties.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField.Test
{
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/tests/customfields/{Id}", "PATCH", Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

    }
}
