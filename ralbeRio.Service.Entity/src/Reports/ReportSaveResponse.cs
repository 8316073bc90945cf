/*
 * Response that carries the Id returned by both the save and run requests.
 * IEntityIdSpecificDto<int> exposes that Id as the entity id.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api]
    public class ReportSaveResponse : IResponseDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name="Id")]
        public int Id { get; set; }
    }
}
