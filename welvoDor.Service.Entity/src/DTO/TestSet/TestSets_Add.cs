/*
 * Defines the request and reply messages for adding a test set. Unlike the test run add request,
 * this one sends the notes string on the wire as a fourth element. Each property has matching
 * XmlElement and DataMember names, so both serializers read and write the same element names. The
 * TestSetEntity alias stops the bare name TestSet from resolving to the enclosing DTO.TestSet
 * namespace.
 */
#region USING DIRECTIVES

using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using ZALNETIA.Common.Constants;
using TestSetEntity = welvoDor.Service.Entity.DataObjects.TestSet;

#endregion

namespace welvoDor.Service.Entity.DTO.TestSet
{
    [XmlRoot(ElementName = "TestSets_Add", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [XmlSerializerFormat]
    public class TestSets_Add : IAddRequest<TestSetEntity>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("TestSet")]
        [DataMember(Name = "TestSet", Order = 1)]
        public TestSetEntity SoapObj { get; set; }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }

        /// <summary>
        /// Order 3 places NewNotes after SendEmailAlert for the data-contract serializer, and
        /// XmlSerializer gets the same position from declaration order.
        /// </summary>
        [XmlElement("NewNotes")]
        [DataMember(Name = "NewNotes", Order = 3)]
        public string NewNotes { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSets_AddResponse : IAddResponse
    {
        /// <summary>
        /// The integer reply of the add is emitted under element TestSets_AddResult rather than
        /// under the property name.
        /// </summary>
        [DataMember(Name = "TestSets_AddResult")]
        public int Result { get; set; }
    }
}
