/*
 * Request for adding a bug record. It carries the caller's authentication data, the bug object and
 * two optional text fields. Each member gets its name from the same constant in both its
 * XmlElement and DataMember attributes, so XmlSerializer and DataContractSerializer agree on
 * element names.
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
    /// A custom attribute tags the request with the Entity_Issue code. The interfaces let shared
    /// code treat it as an authenticated add request for a Bug that can also send an email alert.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Bugs_Add, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    [EntityCodeSpecificRequest(EntityCode.Entity_Issue)]
    public class Bugs_Add : IAddRequest<DataObjects.Bug>, IAuthenticationRequest, IHasSendEmailAlertRequest
    {
        #region Properties

        [XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
        [DataMember(Name = WcfMessageProperties.AuthenticationData, Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The property is called SoapObj in code but travels under the Bug element name, so
        /// renaming the property does not change the wire format.
        /// </summary>
        [XmlElement(ElementName = WcfMessageProperties.Bug)]
        [DataMember(Name = WcfMessageProperties.Bug, Order = 1)]
        public DataObjects.Bug SoapObj { get; set; }

        /// <summary>
        /// This flag is a string, not a bool, so the code that reads it decides which values it
        /// accepts. With Order 3 it comes after NewNotes (Order 2) under DataContractSerializer,
        /// even though it is declared first.
        /// </summary>
        [XmlElement(ElementName = WcfMessageProperties.SendEmailAlert)]
        [DataMember(Name = WcfMessageProperties.SendEmailAlert, Order = 3)]
        public string SendEmailAlert { get; set; }

        [XmlElement(ElementName = WcfMessageProperties.NewNotes)]
        [DataMember(Name = WcfMessageProperties.NewNotes, Order = 2)]
        public string NewNotes { get; set; }

        #endregion
    }
}
