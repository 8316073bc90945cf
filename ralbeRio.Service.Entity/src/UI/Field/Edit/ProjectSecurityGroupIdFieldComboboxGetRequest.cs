/*
 * Parameterless GET request for the project security group ID combobox, tagged with
 * EntityCode.Project. It also implements ISecurityAdminDto, which the source-project combobox
 * request does not.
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
    [Route("/ui/projects/editfields/securitygroupid/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectSecurityGroupIdFieldComboboxGetRequest : IRequestDto, ISecurityAdminDto, IReturn<ComboboxResponse>
    {
    }
}
