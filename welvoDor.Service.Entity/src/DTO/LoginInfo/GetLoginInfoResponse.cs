/*
 * Reply returning one login info object under the GetLoginInfoResult name. It is qualified with
 * DataObjects because LoginInfo alone names the enclosing namespace.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.LoginInfo
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class GetLoginInfoResponse : IResponseDto
    {
        #region Properties

        [DataMember(Name = WcfMessageProperties.GetLoginInfoResult)]
        public DataObjects.LoginInfo Result { get; set; }

        #endregion
    }
}
