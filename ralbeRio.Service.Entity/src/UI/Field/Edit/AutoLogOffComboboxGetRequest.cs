/*
 * Empty GET request for the autologoff edit-field combobox. With no properties, the route alone
 * identifies it, and IReturn tells typed clients to expect a ComboboxResponse.
 */
namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    [DataContract]
    [Api(Description = "Edit Field service")]
    [Route("/ui/editfields/autologoff/combobox", "GET")]
    public class AutoLogOffComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
    }
}
