/*
 * Reply returning one login info object under the GetLoginInfoByEntityResult name. The DataObjects
 * prefix keeps the name from resolving to the LoginInfo namespace this file sits in.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.LoginInfo
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class GetLoginInfoByEntityResponse : IResponseDto
    {
        #region Properties

        [DataMember(Name = WcfMessageProperties.GetLoginInfoByEntityResult)]
        public DataObjects.LoginInfo Result { get; set; }

        #endregion
    }
}
