/*
 * Property-free GET request for the time zone combobox. The fixed route identifies it, and IReturn
 * types the reply as ComboboxResponse.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    [DataContract]
    [Api(Description = "Edit Field service")]
    [Route("/ui/editfields/timezone/combobox", "GET")]
    public class TimeZoneComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
    }
}
