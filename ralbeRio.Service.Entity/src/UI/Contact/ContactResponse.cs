using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Contact
{
    /// <summary>
    /// One contact as returned to the UI. The contact service serves only the elements for linking,
    /// so this type closes its generic base; Status is mapped from Contact.StatusCode.
    /// </summary>
    [DataContract]
    [Api]
    public class ContactResponse : IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<ZALNETIA.Common.Domain.Contact>
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "Status")]
        public string Status { get; set; }
    }
}
