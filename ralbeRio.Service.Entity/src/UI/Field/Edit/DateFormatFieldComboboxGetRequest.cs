/*
 * Parameterless GET request for the date format edit-field combobox. The fixed route is its only
 * input, and IReturn<ComboboxResponse> gives typed clients the reply type.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    [DataContract]
    [Api(Description = "Edit Field service")]
    [Route("/ui/editfields/dateformat/combobox", "GET")]
    public class DateFormatFieldComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
    }
}
