/*
 * Request for loading one folder by integer id together with authentication data.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Folders_Load, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_Load : IAuthenticationRequest
    {
			#region Properties
			
			/// <summary>
			/// Declared before the authentication data, so XmlSerializer writes it first. An absent
			/// element leaves it at 0.
			/// </summary>
			[XmlElement(ElementName = WcfMessageProperties.FolderId)]
			[DataMember(Name = WcfMessageProperties.FolderId)]
        public int FolderId { get; set; }
			
			[XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
			[DataMember(Name = WcfMessageProperties.AuthenticationData)]
        public AuthenticationData AuthenticationData { get; set; }
    	
			#endregion
    }
}
