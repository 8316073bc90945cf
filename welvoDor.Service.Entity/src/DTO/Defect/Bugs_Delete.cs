/*
 * Request for deleting one bug, named by an integer id and sent with authentication data. Id
 * satisfies the id-specific interface but travels under the BugId element name.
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
    [XmlRoot(ElementName = WcfMessageNames.Bugs_Delete, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    [EntityCodeSpecificRequest(EntityCode.Entity_Issue)]
    public class Bugs_Delete : IDeleteRequest, IAuthenticationRequest, IEntityIdSpecificDto<int>
    {
			#region Properties
				
			// EntityId
	        [XmlElement(ElementName = WcfMessageProperties.BugId)]
	        [DataMember(Name = WcfMessageProperties.BugId)]
        public int Id { get; set; }
			
	        /// <summary>
	        /// No DataMember Order is set, so DataContractSerializer sorts both members
	        /// alphabetically by wire name. XmlSerializer keeps declaration order.
	        /// </summary>
	        [XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
	        [DataMember(Name = WcfMessageProperties.AuthenticationData)]
			public AuthenticationData AuthenticationData { get; set; }
    	
    		#endregion
    }
}
