/*
 * Request for the list of bug statuses. Apart from the Entity_Issue tag, it carries only the
 * caller's authentication data.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using ZALNETIA.Common.Constants;

namespace welvoDor.Service.Entity.DTO.Defect
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Bugs_GetStatuses, Namespace = Constants.WcfNamespaces.NEW)]
	[DataContract(Namespace = Constants.WcfNamespaces.NEW)]
	[EntityCodeSpecificRequest(EntityCode.Entity_Issue)]
    public class Bugs_GetStatuses : IAuthenticationRequest
    {
			#region Properties
			
			/// <summary>
			/// This is the only member, so a message without this element deserializes with
			/// AuthenticationData left null.
			/// </summary>
			[XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
			[DataMember(Name = WcfMessageProperties.AuthenticationData)]
		public AuthenticationData AuthenticationData { get; set; }
			
    		#endregion

		}
}
