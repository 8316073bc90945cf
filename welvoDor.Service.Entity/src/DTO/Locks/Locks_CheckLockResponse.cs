/*
 * Reply to a lock check, a single bool under the Locks_CheckLockResult name. An absent element
 * would read as false.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.Locks
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Locks_CheckLockResponse : IResponseDto
    {
        #region Properties

        [DataMember(Name = WcfMessageProperties.Locks_CheckLockResult)]
        public bool Result { get; set; }

        #endregion
    }
}
