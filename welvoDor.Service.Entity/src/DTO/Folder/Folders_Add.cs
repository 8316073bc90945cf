/*
 * Request for adding a folder, carrying authentication data and the folder object.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Folders_Add, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_Add : IAuthenticationRequest
    {
        #region Properties

        [XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
        [DataMember(Name = WcfMessageProperties.AuthenticationData)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The type is fully qualified because, inside this namespace, the simple name Folder
        /// resolves to the enclosing DTO.Folder namespace rather than the data object class.
        /// </summary>
        [XmlElement(ElementName = WcfMessageProperties.Folder)]
        [DataMember(Name = WcfMessageProperties.Folder)]
        public welvoDor.Service.Entity.DataObjects.Folder Folder { get; set; }

        #endregion
    }
}
