/*
 * Carries only the integer Id and the PersonName string of a person, without the contact, logon
 * and custom fields that PersonResponseBase holds.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Project;
using ServiceStack.ServiceHost;
using System;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Person
{
    [DataContract]
    [Api]
    public class PersonNameResponseSingle : IResponseDto, IEntityIdSpecificDto<Int32>, IEntityIdSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>
    {
        [DataMember(Name = "Id")]
        public Int32 Id { get; set; }

        [DataMember(Name = "PersonName")]
        public String PersonName { get; set; }
    }
}
