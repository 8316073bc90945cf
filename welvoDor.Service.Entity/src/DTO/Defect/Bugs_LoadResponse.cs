/*
 * Reply to a single bug load, returning one Bug under the Bugs_LoadResult name through the typed
 * load response interface.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.Defect
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Bugs_LoadResponse : ILoadResponse<Bug>
    {
			#region Properties

			[DataMember(Name = WcfMessageProperties.Bugs_LoadResult)]
        public Bug Result { get; set; }

			#endregion
    }
}
