/*
 * Reply carrying the bug statuses as an ArrayOfString from the shared DTO types, under the
 * Bugs_GetStatusesResult name.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.Common.DTO.Types;

namespace welvoDor.Service.Entity.DTO.Defect
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Bugs_GetStatusesResponse : IResponseDto
    {
			#region Properties

        [DataMember(Name = WcfMessageProperties.Bugs_GetStatusesResult)]
			public ArrayOfString Result { get; set; }
			
		#endregion
    }
}
