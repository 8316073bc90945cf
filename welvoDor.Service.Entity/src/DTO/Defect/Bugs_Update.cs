/*
 * Defines an update request that carries AuthenticationData, a Bug and a SendEmailAlert string,
 * tagged with EntityCode.Defect through EntityCodeSpecificRequest, together with an empty
 * IUpdateResponse type.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.DataObjects;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Defect
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Bugs_Update", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class Bugs_Update : IUpdateRequest<Bug>
    {
        #region Public Properties

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        /// <summary>
        /// The wire element is named "Bug" while the C# property is SoapObj, so renaming the
        /// property leaves the XML and DataContract names unchanged.
        /// </summary>
        [XmlElement("Bug")]
        [DataMember(Name = "Bug")]
        public Bug SoapObj
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as string rather than bool, so deserialization accepts any text, and whatever
        /// reads the property decides what it means.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert")]
        public string SendEmailAlert
        {
            get;
            set;
        }

        #endregion
    }


    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Bugs_UpdateResponse : IUpdateResponse {}
}
