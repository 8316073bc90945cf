/*
 * Authenticated request that sends a changed project task, serialized under the root element
 * ProjectTasks_Update. It carries a SendEmailAlert value and is tagged with the ProjectTask entity
 * code. It implements the generic update interface and IHasSendEmailAlertRequest.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.ProjectTask
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "ProjectTasks_Update", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class ProjectTasks_Update : IUpdateRequest<DataObjects.ProjectTask>, IHasSendEmailAlertRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The property is named SoapObj but travels as ProjectTask, so code working through the
        /// update interface and callers working with XML see different names.
        /// </summary>
        [XmlElement("ProjectTask")]
        [DataMember(Name = "ProjectTask")]
        public DataObjects.ProjectTask SoapObj { get; set; }
        /// <summary>
        /// Carried as a string, not a bool; this class does no parsing, so how the text is read is
        /// decided elsewhere.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert")]
        public string SendEmailAlert { get; set; }
    }
}
