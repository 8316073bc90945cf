/*
 * Request DTO for GET /ui/persons/combobox. A client sends an optional Filter string in the query
 * and gets back a ComboboxResponse, as the IReturn marker declares. The class is tagged with the
 * person entity code and marked as a security-admin request.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Security;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Person
{
    [DataContract]
    [Api]
    [Route("/ui/persons/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class PersonComboboxGetRequest : IReturn<ComboboxResponse>, IRequestDto, ISecurityAdminDto, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>
    {
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
