/*
 * Asks for the values of one person edit field, picked by name, and is answered with a
 * ComboboxResponse. Name comes from the route path, while CurrentValue and ShowAll are optional
 * query parameters. The class is tagged with EntityCode.Dept.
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
    [Route("/ui/persons/editfields/{Name}/combobox", "GET",
        Summary = "Returns a list of the editable field values")]
    [EntityCodeSpecificRequest(EntityCode.Dept)]
    public class DeptPersonEditFieldByNameComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Bound from the {Name} route segment, so /ui/persons/editfields/Status/combobox sets Name
        /// to "Status".
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true)]
        [ApiMember(Name = "Name", Description = "The name of the editable field", ParameterType = "path", IsRequired = true)]
        public string Name { get; set; }

        [DataMember(Name = "CurrentValue")]
        [ApiMember(Name = "CurrentValue", Description = "Current value of selected combobox", ParameterType = "query")]
        public string CurrentValue { get; set; }

        /// <summary>
        /// Nullable, so an omitted ShowAll stays null, which a handler can tell apart from an
        /// explicit false.
        /// </summary>
        [DataMember(Name = "ShowAll")]
        [ApiMember(Name = "ShowAll", Description = "Specified in that all values must be returned", ParameterType = "query")]
        public bool? ShowAll { get; set; }

    }
}
