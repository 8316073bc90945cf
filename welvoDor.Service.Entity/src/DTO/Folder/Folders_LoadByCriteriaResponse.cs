/*
 * Reply to a folder search, returning the matching folders as a sequence. The full type name
 * avoids the clash with the Folder namespace this file sits in.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_LoadByCriteriaResponse : IResponseDto
    {
			#region Properties

        [DataMember(Name = WcfMessageProperties.Folders_LoadByCriteriaResult)]
			public IEnumerable<welvoDor.Service.Entity.DataObjects.Folder> Result { get; set; }
			
    	#endregion
    }
}
