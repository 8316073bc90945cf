/*
 * Reply to a folder add request, holding one integer result under the Folders_AddResult name.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_AddResponse : IResponseDto
    {
        #region Properties

        [DataMember(Name = WcfMessageProperties.Folders_AddResult)]
        public int Result { get; set; }

        #endregion
    }
}
