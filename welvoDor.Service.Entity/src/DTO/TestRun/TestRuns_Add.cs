/*
 * Defines the request and reply messages for adding a test run over the SOAP service. The request
 * carries credentials, the test run entity and an alert flag string. Each element has matching
 * XmlElement and DataMember names, so XmlSerializer and DataContractSerializer produce the same
 * element names. The TestRunEntity alias is needed because, inside namespace DTO.TestRun, the bare
 * name TestRun resolves to that namespace rather than to the entity class.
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
using TestRunEntity = welvoDor.Service.Entity.DataObjects.TestRun;

#endregion

namespace welvoDor.Service.Entity.DTO.TestRun
{
    [XmlRoot(ElementName = "TestRuns_Add", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestRun)]
    [XmlSerializerFormat]
    public class TestRuns_Add : IAddRequest<TestRunEntity>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("TestRun")]
        [DataMember(Name = "TestRun", Order = 1)]
        public TestRunEntity SoapObj { get; set; }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }

        /// <summary>
        /// With both XmlIgnore and IgnoreDataMember, neither serializer reads or writes this
        /// property, so it holds only what in-process code assigns.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public string NewNotes { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestRuns_AddResponse : IAddResponse
    {
        /// <summary>
        /// The integer reply of the add is emitted under element TestRuns_AddResult rather than
        /// under the property name.
        /// </summary>
        [DataMember(Name = "TestRuns_AddResult")]
        public int Result { get; set; }
    }
}
