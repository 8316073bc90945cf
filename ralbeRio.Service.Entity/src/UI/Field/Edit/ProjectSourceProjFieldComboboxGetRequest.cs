/*
 * Parameterless GET request for the source-project combobox, tagged with EntityCode.Project. No
 * project ID is sent, since the route has no placeholder and the class has no properties.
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
    [Route("/ui/projects/editfields/sourceproj/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectSourceProjFieldComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
    }
}
