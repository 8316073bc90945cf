/*
 * Request for a filtered, sorted, paged search of folders. It has the same five members and orders
 * 0 to 4 as the bug search, but carries no entity code tag and declares only the authentication
 * interface.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Folders_LoadByCriteria, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_LoadByCriteria : IAuthenticationRequest
    {
			#region Properties

			[XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
			[DataMember(Name = WcfMessageProperties.AuthenticationData, Order = 0)]
			public AuthenticationData AuthenticationData { get; set; }

            /// <summary>
            /// Free text whose syntax is defined by the code that reads it.
            /// </summary>
            [XmlElement(ElementName = WcfMessageProperties.Condition)]
            [DataMember(Name = WcfMessageProperties.Condition, Order = 1)]
			public string Condition { get; set; }

            [XmlElement(ElementName = WcfMessageProperties.Sorting)]
            [DataMember(Name = WcfMessageProperties.Sorting, Order = 2)]
			public string Sorting { get; set; }

            /// <summary>
            /// An absent PageSize or PageNumber element deserializes as 0.
            /// </summary>
            [XmlElement(ElementName = WcfMessageProperties.PageSize)]
            [DataMember(Name = WcfMessageProperties.PageSize, Order = 3)]
			public int PageSize { get; set; }

            [XmlElement(ElementName = WcfMessageProperties.PageNumber)]
            [DataMember(Name = WcfMessageProperties.PageNumber, Order = 4)]
        public int PageNumber { get; set; }
			
    	#endregion
    }
}
