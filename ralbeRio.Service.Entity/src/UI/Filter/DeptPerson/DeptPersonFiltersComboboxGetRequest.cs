/*
 * Declares the GET request for person filters in combo box form, returned as a ComboboxResponse,
 * with no project scope.
 */
#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.Filter.DeptPerson
{
    // REQUEST

    [DataContract]
    [ApiAttribute(Description = "Filter service")]
    [RouteAttribute("/ui/persons/filters/combobox", "GET", Summary = "Returns a list of filters for the persons")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonFiltersComboboxGetRequest :
        IRequestDto, IReturn<ComboboxResponse>
    {
        #region REQUEST PROPERTIES

        /// <summary>
        /// The only input, taken from the query string. If it is left out the value is null, so the
        /// request still binds with an empty query.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMemberAttribute(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
        #endregion
    }
}
