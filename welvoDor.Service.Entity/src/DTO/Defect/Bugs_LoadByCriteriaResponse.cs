/*
 * Reply to a bug search. It returns the matching bugs as a sequence under the
 * Bugs_LoadByCriteriaResult name, through the typed load-by-criteria response interface for Bug.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.Defect
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Bugs_LoadByCriteriaResponse : ILoadByCriteriaResponse<Bug>
    {
			#region Properties

			[DataMember(Name = WcfMessageProperties.Bugs_LoadByCriteriaResult)]
			public IEnumerable<Bug> Result { get; set; }

			#endregion
    }
}
