/*
 * Request body for adding a project task. It carries the caller's authentication data, the task
 * itself, an email-alert value and new notes. XmlSerializer and DataContractSerializer attributes
 * are kept in step, so both serializers use the same element names and namespace.
 */
namespace welvoDor.Service.Entity.DTO.ProjectTask
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.DataObjects;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.Common.Attributes;

    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	[XmlSerializerFormat]
	[XmlRoot(ElementName = "ProjectTasks_Add", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class ProjectTasks_Add : IAddRequest<ProjectTask>, IAuthenticationRequest, IHasSendEmailAlertRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// In code the property is named SoapObj, but both attributes write it as a ProjectTask
        /// element.
        /// </summary>
        [XmlElement("ProjectTask")]
        [DataMember(Name = "ProjectTask", Order = 1)]
        public ProjectTask SoapObj { get; set; }

        /// <summary>
        /// Because this is typed as string, either serializer accepts any text here without a
        /// boolean conversion.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Order = 2)]
        public string SendEmailAlert { get; set; }

        [XmlElement("NewNotes")]
        [DataMember(Order = 3)]
        public string NewNotes { get; set; }
    }
}
