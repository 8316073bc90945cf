/*
 * Request for loading one bug by integer id, sent with authentication data. It has the same shape
 * as the delete request but implements the load-request interface.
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
    /// <summary>
    /// Tagged with the Entity_Issue code. The interfaces mark it as an authenticated load addressed
    /// to a single integer id.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Bugs_Load, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    [EntityCodeSpecificRequest(EntityCode.Entity_Issue)]
    public class Bugs_Load : ILoadRequest, IAuthenticationRequest, IEntityIdSpecificDto<int>
    {
			#region Properties
				
			// EntityId
			[XmlElement(ElementName = WcfMessageProperties.BugId)]
			[DataMember(Name = WcfMessageProperties.BugId)]
			public int Id { get; set; }
			
			/// <summary>
			/// If the BugId element is omitted, Id keeps its default of 0 after deserialization.
			/// </summary>
			[XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
			[DataMember(Name = WcfMessageProperties.AuthenticationData)]
			public AuthenticationData AuthenticationData { get; set; }

			#endregion
    }
}
