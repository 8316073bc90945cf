/*
 * Request for a filtered, sorted, paged search of bugs. Condition and Sorting travel as free text,
 * and PageSize and PageNumber as integers, alongside the authentication data. Explicit DataMember
 * orders 0 to 4 follow declaration order, so both serializers write the elements in the same
 * sequence.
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
    [XmlRoot(ElementName = WcfMessageNames.Bugs_LoadByCriteria, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    [EntityCodeSpecificRequest(EntityCode.Entity_Issue)]
    public class Bugs_LoadByCriteria : ILoadByCriteriaRequest
    {
			#region Properties

			[XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
			[DataMember(Name = WcfMessageProperties.AuthenticationData, Order = 0)]
			public AuthenticationData AuthenticationData { get; set; }
			
            /// <summary>
            /// Sent as an unparsed string. Its syntax is defined by whatever code reads it, not by
            /// this message.
            /// </summary>
            [XmlElement(ElementName = WcfMessageProperties.Condition)]
            [DataMember(Name = WcfMessageProperties.Condition, Order = 1)]
			public string Condition { get; set; }

            [XmlElement(ElementName = WcfMessageProperties.Sorting)]
            [DataMember(Name = WcfMessageProperties.Sorting, Order = 2)]
			public string Sorting { get; set; }

            /// <summary>
            /// Integers default to 0 when their element is absent. A request without paging values
            /// therefore arrives with both PageSize and PageNumber set to 0.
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
