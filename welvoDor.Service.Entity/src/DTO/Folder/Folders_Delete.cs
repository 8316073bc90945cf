/*
 * Request for deleting a folder by integer id, sent with authentication data. No orders are set,
 * so DataContractSerializer sorts the two members alphabetically by wire name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Folders_Delete, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_Delete : IAuthenticationRequest
    {
        #region Properties

        [XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
        [DataMember(Name = WcfMessageProperties.AuthenticationData)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Left at 0 when the element is missing.
        /// </summary>
        [XmlElement(ElementName = WcfMessageProperties.FolderId)]
        [DataMember(Name = WcfMessageProperties.FolderId)]
        public int FolderId { get; set; }
        
        #endregion
    }
}
