/*
 * Request for updating a folder. It has the same two members as the add request, authentication
 * data and the folder object, under a different root element name.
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
    [XmlRoot(ElementName = WcfMessageNames.Folders_Update, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_Update : IAuthenticationRequest
    {
			#region Properties
			
			[XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
			[DataMember(Name = WcfMessageProperties.AuthenticationData)]
        public AuthenticationData AuthenticationData { get; set; }

			/// <summary>
			/// Fully qualified because Folder alone would resolve to the DTO.Folder namespace.
			/// </summary>
			[XmlElement(ElementName = WcfMessageProperties.Folder)]
			[DataMember(Name = WcfMessageProperties.Folder)]
			public welvoDor.Service.Entity.DataObjects.Folder Folder { get; set; }
			
			#endregion
		}
}
