/*
 * Reply to a single folder load, returning one folder object under the Folders_LoadResult name.
 * The type is fully qualified to get past the namespace of the same name.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_LoadResponse : IResponseDto
    {
        #region Properties

        [DataMember(Name = WcfMessageProperties.Folders_LoadResult)]
        public welvoDor.Service.Entity.DataObjects.Folder Result { get; set; }
        
        #endregion
    }
}
