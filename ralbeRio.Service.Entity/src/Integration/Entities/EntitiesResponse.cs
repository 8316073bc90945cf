/*
 * One entry of ResponseEntitiesCollection, pairing an entity's ID with its display name. Through
 * IEntityIdSpecificDto<string> the ID is a string, not a number.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Entities
{
    [DataContract]
    [Api]
    public class EntitiesResponse : IResponseDto, IEntityIdSpecificDto<string>
    {
        [DataMember(Name = "Id")]
        [Description("The ID of the entity (a release, defect and so on)")]
        public string Id { get; set; }

        [DataMember(Name = "Name")]
        [Description("The user friendly name of the entity")]
        public string Name { get; set; }
    }
}
